using System;
using BrivoFen.Bizlogic.Common;

namespace BrivoFen.Bizlogic
{
    /// <summary>The login a user picks in CAMode: the local CA key or the head office's scan login.</summary>
    public enum CAModeSelected
    {
        地方CA登录模式,
        总部扫码登录模式
    }

    public partial class ZBContext
    {
        private ZBCABase caContext;

        /// <summary>The login picked last in CAMode.</summary>
        public CAModeSelected IsSelectedEntity = CAModeSelected.地方CA登录模式;

        /// <summary>True when the head office's scan login was picked instead of the local key.</summary>
        public bool IsScanCode
        {
            get { return IsSelectedEntity == CAModeSelected.总部扫码登录模式; }
        }

        /// <summary>The CA key's middleware, asked for the certificate and its signatures.</summary>
        public ZtbCaExternalProxy ZtbCaExternalProxy = new ZtbCaExternalProxy();

        /// <summary>The open type of a PDF viewer that shows the file in a browser page (FileShowCtl.pdfOpenType).</summary>
        public int H5_PDFType = 1;

        /// <summary>The CA key's certificate and its operations: the variant's ZBCABase when a UI plug-in brings one.</summary>
        public ZBCABase CAContext
        {
            get
            {
                return caContext ?? (caContext = NewExt<ZBCABase>());
            }
        }
    }
}
