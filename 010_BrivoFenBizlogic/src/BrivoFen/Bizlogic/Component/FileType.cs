namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// The documents of a project; the values are the template's FileType codes. The final-file
    /// pages name the tender and the clarification (or addendum) by their own names: Wenjian and
    /// Dayi (the file made), zbtemplate and dytemplate (its body and bill PDFs), ZB and DY (the
    /// page hosting it), 招标文件正文 and 答疑文件 (the body's page); FinalFileKind turns the
    /// navigation's kind into theirs.
    /// </summary>
    public enum FileType
    {
        ZBDocument = 2,
        DYDocument = 3,
        BYDocument = 5,
        工程量清单 = 6,
        发改委格式 = 7,
        /// <summary>The customer variant's (004) ceiling-price and bid files. (No value has a second name: Mono's
        /// ToString would give either, and the pages compare kinds by name.)</summary>
        ZhGFFile = 8,
        TBFile = 9,
        ZB = 20,
        DY = 21,
        Wenjian = 22,
        Dayi = 23,
        招标文件正文 = 24,
        答疑文件 = 25,
        zbtemplate = 26,
        dytemplate = 27,
        /// <summary>The variant's clearing file (004's SCFile: FileType 41 of the final file); a name of its own.</summary>
        清标文件 = 28
    }

    /// <summary>The kind the final-file pages give a document of the navigation.</summary>
    public static class FinalFileKind
    {
        /// <summary>The tender (ZBDocument) is Wenjian; a clarification round or the addendum is Dayi; others stay.</summary>
        public static FileType Of(FileType kind)
        {
            if (kind == FileType.ZBDocument)
                return FileType.Wenjian;
            return kind == FileType.DYDocument || kind == FileType.BYDocument ? FileType.Dayi : kind;
        }

        /// <summary>The same for the page of the body and bill PDFs: zbtemplate, dytemplate.</summary>
        public static FileType Template(FileType kind)
        {
            FileType final = Of(kind);
            return final == FileType.Wenjian ? FileType.zbtemplate : final == FileType.Dayi ? FileType.dytemplate : kind;
        }
    }
}
