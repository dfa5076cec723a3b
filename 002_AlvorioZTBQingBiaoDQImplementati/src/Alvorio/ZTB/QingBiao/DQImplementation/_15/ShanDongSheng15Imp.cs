/*
 * Runs the area-15 bill-of-quantities check through two libraries loaded at run time by path. Both
 * expose AlvorioQB2.Class1, and each instance has its MarkChange event wired to this object's
 * non-public SetMark. The first library is used twice: one instance gets the bid file and an
 * optional change file, and a second gets the tender file. After that, an instance from the second
 * library runs the database checks. Reflection and IO errors are not caught here, so they reach
 * the caller.
 */
using System;
using System.IO;

using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.XCE;
using DelSole.DotZLibCompressor;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._15
{
    /// <summary>
    /// 山东省_15
    /// </summary>
    [AreaIdent("15", "", "DQLinYi", "1", "", "")]
    class ShanDongSheng15Imp : QDCommon
    {
        /// <summary>
        /// The calls must keep this order: set pAreacode, attach the XML content, then attach the
        /// file bytes.
        /// </summary>
        public override void CallQDCheck(string PDFWriterDllPath, string QBDllPath, DbConnection conn, Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
        {
            // The incoming DQInfo is ignored. This fixed code goes to pAreacode and to both
            // EverythingTestWithDB calls.
            DQInfo = "000015";

            // The bytes read later come from the path GetEconTBFile returns, not from the caller's
            // path.
            TBQDXML = ComFunction.GetEconTBFile(TBQDXML);

            Assembly asmaj = Assembly.LoadFile(PDFWriterDllPath);
            // GetType returns null if the library lacks this type name, and CreateInstance then
            // throws.
            Type tpmaj = asmaj.GetType("AlvorioQB2.Class1");
            object objmaj = Activator.CreateInstance(tpmaj);

            EventInfo actmaj = tpmaj.GetEvent("MarkChange");
            // SetMark is looked up by name as a non-public instance method on the runtime type.
            // CreateDelegate throws if its signature does not fit the event's handler type.
            MethodInfo eventHandlermaj = GetType().GetMethod("SetMark", BindingFlags.Instance | BindingFlags.NonPublic);
            Delegate delHandlermaj = Delegate.CreateDelegate(actmaj.EventHandlerType, this, eventHandlermaj);
            actmaj.AddEventHandler(objmaj, delHandlermaj);

            PropertyInfo pimaj = tpmaj.GetProperty("pAreacode");
            pimaj.SetValue(objmaj, DQInfo, null);

            // The explicit type array selects the four-argument overload that takes a second
            // label. The tender-side calls below use the shorter overloads instead.
            MethodInfo tbqdMethod = tpmaj.GetMethod("SetAttach_AlvoRioQDXmlContent", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
            tbqdMethod.Invoke(objmaj, new object[] { "施工投标文件签章", "投标工程量清单", db, conn });

            MethodInfo tbdbmaj = tpmaj.GetMethod("SetAttach_AlvoRioFileSentryResult", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
            // GetProjectInfor is called once per argument, so XMType and BiaoDuanType are read
            // separately.
            tbdbmaj.Invoke(objmaj, new object[] { "施工投标文件签章", "投标工程量清单", "投标工程量清单", File.ReadAllBytes(TBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });

            // The change file is optional; a null or empty path skips both of its attach calls.
            if (!string.IsNullOrEmpty(BDQDXML))
            {
                PropertyInfo tbbdpimaj = tpmaj.GetProperty("pAreacode");
                tbbdpimaj.SetValue(objmaj, DQInfo, null);

                MethodInfo tbbdqdMethod = tpmaj.GetMethod("SetAttach_AlvoRioQDXmlContent", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
                // The same instance receives a second pair of attachments, this time under the
                // change-file label.
                tbbdqdMethod.Invoke(objmaj, new object[] { "施工投标文件签章", "投标文件变动", db, conn });

                MethodInfo tbbddbmaj = tpmaj.GetMethod("SetAttach_AlvoRioFileSentryResult", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                tbbddbmaj.Invoke(objmaj, new object[] { "施工投标文件签章", "投标文件变动", "投标文件变动", File.ReadAllBytes(BDQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
            }

            // A second instance of the same type is created and wired just like the first before
            // it receives the tender data.
            tpmaj = asmaj.GetType("AlvorioQB2.Class1");
            objmaj = Activator.CreateInstance(tpmaj);

            actmaj = tpmaj.GetEvent("MarkChange");
            eventHandlermaj = GetType().GetMethod("SetMark", BindingFlags.Instance | BindingFlags.NonPublic);
            delHandlermaj = Delegate.CreateDelegate(actmaj.EventHandlerType, this, eventHandlermaj);
            actmaj.AddEventHandler(objmaj, delHandlermaj);

            pimaj = tpmaj.GetProperty("pAreacode");
            pimaj.SetValue(objmaj, DQInfo, null);

            // The three-argument overload has no second label and takes only the signing label.
            MethodInfo zbqdMethod = tpmaj.GetMethod("SetAttach_AlvoRioQDXmlContent", new Type[] { typeof(string), typeof(Database), typeof(DbConnection) });
            zbqdMethod.Invoke(objmaj, new object[] { "施工投标文件签章", db, conn });

            MethodInfo zbdbmaj = tpmaj.GetMethod("SetAttach_AlvoRioFileSentryResult", new Type[] { typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
            zbdbmaj.Invoke(objmaj, new object[] { "施工投标文件签章", File.ReadAllBytes(ZBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });

            // The second library is loaded from a different path but must expose the same type
            // name, AlvorioQB2.Class1, and the same MarkChange event.
            asmaj = Assembly.LoadFile(QBDllPath);
            tpmaj = asmaj.GetType("AlvorioQB2.Class1");
            objmaj = Activator.CreateInstance(tpmaj);

            EventInfo actqb = tpmaj.GetEvent("MarkChange");
            MethodInfo eventHandlerqb = GetType().GetMethod("SetMark", BindingFlags.Instance | BindingFlags.NonPublic);
            Delegate delHandlerqb = Delegate.CreateDelegate(actqb.EventHandlerType, this, eventHandlerqb);
            actqb.AddEventHandler(objmaj, delHandlerqb);

            // The check receives the forced area code and the project's XMType.
            MethodInfo qbMethod = tpmaj.GetMethod("EverythingTestWithDB", new Type[] { typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
            qbMethod.Invoke(objmaj, new object[] { "施工投标文件签章", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });

            MethodInfo qbdbmaj = tpmaj.GetMethod("EverythingTestWithDB_Db", new Type[] { typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
            // This overload repeats the check with the bid bill-of-quantities labels.
            qbdbmaj.Invoke(objmaj, new object[] { "施工投标文件签章", "投标工程量清单", "投标工程量清单", db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
        }
    }
}
