using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace AlvorioXSDCheck.Core
{
    /// <summary>
    /// Finds the schema a check names. Schemas ship as text in the XSD folder beside this assembly,
    /// as XSD\&lt;area&gt;\[&lt;project type&gt;\[&lt;section type&gt;\]]&lt;file type&gt;.xsd; the deepest folder that
    /// has one wins, and a file type with no schema of its own falls back to QD.xsd.
    /// </summary>
    public static class SchemaLocator
    {
        public const string DefaultName = "QD";

        public static string Root
        {
            // CodeBase names where the assembly was loaded from even when a runner shadow-copies it.
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(SchemaLocator).Assembly.CodeBase).LocalPath), "XSD"); }
        }

        /// <summary>Full path of the schema, or null when none ships for these values.</summary>
        public static string Find(string area, string projectType, string biaoDuanType, string fileType)
        {
            if (!IsName(area))
            {
                return null;
            }
            string[] folders =
            {
                IsName(projectType) && IsName(biaoDuanType) ? Path.Combine(Root, area, projectType, biaoDuanType) : null,
                IsName(projectType) ? Path.Combine(Root, area, projectType) : null,
                Path.Combine(Root, area)
            };
            foreach (string folder in folders)
            {
                if (folder == null)
                {
                    continue;
                }
                foreach (string name in new[] { IsName(fileType) ? fileType : null, DefaultName })
                {
                    if (name != null && File.Exists(Path.Combine(folder, name + ".xsd")))
                    {
                        return Path.Combine(folder, name + ".xsd");
                    }
                }
            }
            return null;
        }

        /// <summary>The schema's own description (its first xs:documentation), else its file name.</summary>
        public static string Describe(XmlSchema schema, string path)
        {
            foreach (XmlSchemaObject item in schema.Items)
            {
                if (item is XmlSchemaAnnotation annotation)
                {
                    foreach (XmlSchemaObject part in annotation.Items)
                    {
                        if (part is XmlSchemaDocumentation doc && doc.Markup != null && doc.Markup.Length > 0)
                        {
                            return doc.Markup[0].Value.Trim();
                        }
                    }
                }
            }
            return Path.GetFileName(path);
        }

        private static bool IsName(string value)
        {
            return !string.IsNullOrEmpty(value) && value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && value.IndexOf('\\') < 0 && value != "." && value != "..";
        }
    }
}
