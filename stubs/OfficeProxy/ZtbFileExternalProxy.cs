// Stand-in for the document-to-PDF conversion of the Word/Excel automation host (ZtbFileExternalProxy),
// outside code: a host program. ConvertFile2PDF hands the conversion on to LibreOffice when `libreoffice`
// is on PATH (`libreoffice --headless --convert-to pdf`); without it, or when it fails, it reports the
// failure the way the callers read it: an empty string means the PDF was written, any other string is
// the error message. It sits in the global namespace because the suite reaches it from BrivoFen.UI,
// BrivoFen.UI.MIREVEX and TorveRex.UI.NewProject with no common using.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

public partial class ZtbFileExternalProxy
{
    private const int TimeoutMilliseconds = 5 * 60 * 1000;

    /// <summary>
    /// Converts a document (Word, Excel, Project, image) to the PDF file pdfPath. Returns "" when done,
    /// else the error message. The flags' meaning is not visible from the callers; they are not used.
    /// </summary>
    public string ConvertFile2PDF(string sourcePath, string pdfPath, bool option)
    {
        return ConvertFile2PDF(sourcePath, pdfPath, option, false);
    }

    public string ConvertFile2PDF(string sourcePath, string pdfPath, bool option, bool option2)
    {
        if (string.IsNullOrEmpty(sourcePath) || !File.Exists(sourcePath))
        {
            return "要转换的文件不存在：" + sourcePath;
        }
        string office = FindOnPath("libreoffice");
        if (office == null)
        {
            return "没有找到文档转换程序（libreoffice），无法将文件转换为PDF。";
        }
        // The source is copied under a plain name into a folder of its own, so that the result's name
        // is known and the caller's path (which may hold Windows separators) needs no handling.
        string work = Path.Combine(Path.GetTempPath(), "ZtbFileExternalProxy-" + Guid.NewGuid().ToString("N"));
        try
        {
            Directory.CreateDirectory(work);
            string input = Path.Combine(work, "source" + Path.GetExtension(sourcePath));
            File.Copy(sourcePath, input);
            // A profile of its own keeps the conversion from being handed to an office already open.
            string profile = new Uri(Path.Combine(Path.GetTempPath(), "ZtbFileExternalProxy-profile")).AbsoluteUri;
            ProcessStartInfo start = new ProcessStartInfo(office,
                "-env:UserInstallation=" + profile + " --headless --norestore --convert-to pdf --outdir \"" + work + "\" \"" + input + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.ReadToEndAsync();
                Task<string> errorText = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(TimeoutMilliseconds))
                {
                    process.Kill();
                    return "文件转换超时：" + sourcePath;
                }
                string errors = errorText.Result;
                string output = Path.Combine(work, "source.pdf");
                if (process.ExitCode != 0 || !File.Exists(output))
                {
                    return "文件转换失败：" + sourcePath + (string.IsNullOrEmpty(errors) ? "" : Environment.NewLine + errors.Trim());
                }
                File.Copy(output, pdfPath, true);
            }
            return "";
        }
        catch (Exception ex)
        {
            return "文件转换失败：" + ex.Message;
        }
        finally
        {
            try
            {
                Directory.Delete(work, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>The full path of a program found on PATH, or null.</summary>
    internal static string FindOnPath(string program)
    {
        foreach (string folder in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
        {
            if (folder.Length == 0)
            {
                continue;
            }
            string path = Path.Combine(folder, program);
            if (File.Exists(path))
            {
                return path;
            }
        }
        return null;
    }
}
