// Plain stand-in for the web browser control that shows the material pages: Mono's WebBrowser has
// no browser engine here (and fails on Url = null). It shows the page's text: headings and
// paragraphs as lines, table rows as lines with the cells apart.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorveRex.UI.HyZhiLiao
{
    public class HtmlView : UserControl
    {
        private readonly TextBox txtPage;
        private Uri url;

        public HtmlView()
        {
            txtPage = new TextBox { Name = "txtPage", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White, BorderStyle = BorderStyle.None };
            Controls.Add(txtPage);
        }

        /// <summary>The page shown (a local file); null shows nothing.</summary>
        public Uri Url
        {
            get { return url; }
            set
            {
                url = value;
                if (value == null || !value.IsFile || !File.Exists(value.LocalPath))
                {
                    txtPage.Text = "";
                    return;
                }
                string html = Regex.Replace(File.ReadAllText(value.LocalPath), @"<head>.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"</(tr|p|h\d|div)>|<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
                html = Regex.Replace(html, @"</t[dh]>", "    ", RegexOptions.IgnoreCase);
                txtPage.Text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", "")).Trim();
            }
        }
    }
}
