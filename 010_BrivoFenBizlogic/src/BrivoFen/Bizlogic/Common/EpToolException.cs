using System;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>
    /// The program's own error, with the kind that decides how it is handled (see
    /// Program.DealException): shown and ignored, the dongle or driver install prompt, a plain
    /// error box.
    /// </summary>
    public class EpToolException : Exception
    {
        public enum ExceptionType
        {
            System,
            User,
            IgnoreError,
            NoRegister,
            NeedInstallBJW,
            Com,
            Auto,
            CANoInstallException,
            CAVersionLowException,
            error,
            ERROR,
            Internal,
            MsgOnly,
            WARN,
            ChickInfo,
            Warning,
            业务提示消息,
            AppExit,
            ClientException,
            PBBF,
            SystemException,
            /// <summary>The customer variant's names (004).</summary>
            info,
            Prompt,
            Excption,
            CheckException,
            NormalException,
            framework,
            Error,
            ExceptionAndLog,
            CustomException,
            Exception,
            LogicException,
            /// <summary>The variant's new-project form (004 frmNewZB).</summary>
            Exclamation,
            UserError,
            ProessException,
            /// <summary>The variant's final-file and submission-catalogue names (004).</summary>
            Alert,
            Lvl1W,
            MsgBox,
            MsgError,
            NoPass,
            内部异常
        }

        public EpToolException(string message, ExceptionType exType)
            : base(message)
        {
            ExType = exType;
        }

        /// <summary>A message for the user (the variant's final-file page throws it so).</summary>
        public EpToolException(string message)
            : this(message, ExceptionType.User)
        {
        }

        public EpToolException(ExceptionType exType)
            : this(DefaultMessage(exType), exType)
        {
        }

        public ExceptionType ExType { get; private set; }

        private static string DefaultMessage(ExceptionType exType)
        {
            switch (exType)
            {
                case ExceptionType.CANoInstallException:
                    return "没有安装CA证书驱动，请安装后再使用本软件。";
                case ExceptionType.CAVersionLowException:
                    return "CA证书驱动版本过低，请安装新版本的驱动。";
                default:
                    return "";
            }
        }
    }
}
