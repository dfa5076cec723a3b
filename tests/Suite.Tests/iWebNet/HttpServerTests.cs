using System;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Suite.Tests.iWebNet
{
    public class HttpServerTests : IClassFixture<HttpServerTests.Running>
    {
        public class Running : IDisposable
        {
            public readonly ServiceProcess Service = new ServiceProcess();
            public void Dispose() { Service.Dispose(); }
        }

        readonly ServiceProcess service;

        public HttpServerTests(Running running)
        {
            service = running.Service;
        }

        [Fact]
        public void ServiceAnswersStatusStateSigningAndUnknownRequestsThenExits()
        {
            using (var own = new ServiceProcess())
            {
                // The class's service holds a port of the pool, so this one took another.
                Assert.NotEqual(service.Port, own.Port);
                Assert.InRange(own.Port, 21345, 21348);
                Assert.StartsWith("得助通加密控件服务已启动，CA类型：1，", own.Get(""));
                Assert.Equal("1", (string)own.Post(new { qrcodetype = "State" })["qrstatus"]);

                JToken signed = own.Post(new { qrcodetype = "SignData", signatureobjects = new[] { new { org = "招标文件摘要" } } })["qrinfo"];
                string cert = (string)signed["certobject"]["signcert"], signature = (string)signed["signatureobjects"][0]["signed"];
                JToken verified = own.Post(new
                {
                    qrcodetype = "DataVerify",
                    signatureobjects = new[] { new { org = "招标文件摘要", cert, signed = signature }, new { org = "改过的摘要", cert, signed = signature } }
                })["qrinfo"]["signatureobjects"];
                Assert.Equal("1", (string)verified[0]["desc"]);
                Assert.Equal("0", (string)verified[1]["desc"]);

                // A type the dispatcher does not know: the default branch fills the certificate data and signs.
                JToken other = own.Post(new { qrcodetype = "NotKnown", certobject = new { }, signatureobjects = new[] { new { org = "x" } } })["qrinfo"];
                Assert.Equal(cert, (string)other["certobject"]["signcert"]);
                Assert.NotEmpty((string)other["certobject"]["devicenum"]);
                Assert.NotEmpty((string)other["signatureobjects"][0]["signed"]);

                Assert.Equal(0, own.Exit());
            }
        }

        [Fact]
        public void EnvelopeMadeByEncrybOpensWithDecryb()
        {
            JToken sealed_ = service.Post(new { qrcodetype = "Encryb", decryptobjects = new[] { new { org = "投标报价 1,234,567.00" } }, ext = new { pwdStr = "" } })["qrinfo"];
            string envelope = (string)sealed_["decryptobjects"][0]["encryed"];
            Assert.NotEmpty((string)sealed_["certobject"]["decryptcert"]);
            JToken opened = service.Post(new { qrcodetype = "Decryb", decryptobjects = new[] { new { encryed = envelope } } })["qrinfo"];
            Assert.Equal("投标报价 1,234,567.00", (string)opened["decryptobjects"][0]["org"]);
        }

        [Fact]
        public void GetSealGivesTheKeySealAndChangePinTheSignerItWasSetFor()
        {
            JToken ext = service.Post(new { qrcodetype = "GetSeal", ext = new { LibPDF = "KeySeal", signUID = "signer-7" } })["qrinfo"]["ext"];
            Assert.True(DateTime.Parse((string)ext["validtime"]) > DateTime.Now);
            Assert.StartsWith("iVBOR", (string)ext["sealinfo"]);
            Assert.Equal("signer-7", (string)service.Post(new { qrcodetype = "ChangePin" })["qrinfo"]["ext"]["getSubject"]);
        }

        [Fact]
        public void FailingRequestsAnswerWithTheirErrorMessage()
        {
            Assert.Contains("Object reference", service.PostRaw("{\"body\":{\"qrinfo\":{\"qrcodetype\":\"NotKnown\"}}}"));
            Assert.Contains("Unexpected character", service.PostRaw("not json"));
            // A page of another site open in the user's browser is refused.
            Assert.Equal("访问来源网站未被允许，请求被驳回", ServiceProcess.Send(service.Port, "POST", "", "{\"body\":{\"qrinfo\":{\"qrcodetype\":\"State\"}}}", "Origin: http://pages.example\r\n"));
        }

        [Fact]
        public void PrintRequestsRefuseWhatTheyCannotPrint()
        {
            Assert.Equal("打印数量为0", (string)service.Post(new { qrcodetype = "OfficeLibPDF", ext = new { Officetype = "{}", isprint = "true" } })["qrinfo"]["ext"]["getSubject"]);
            Assert.Equal("False", (string)service.Post(new { qrcodetype = "PrintFiles", ext = new { filenames = "file:///etc/passwd" } })["qrinfo"]["ext"]["getSubject"]);
        }
    }
}
