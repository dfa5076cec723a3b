// The variant's files import namespaces of the program logic that nothing in the first commit fills
// and from which they use nothing: its charge, check and UI-component helpers. They are declared
// here so that the usings resolve.
namespace BrivoFen.Bizlogic.Charge { }
namespace BrivoFen.Bizlogic.CheckAPI { }
namespace BrivoFen.Bizlogic.UIComponent { }

// frmAddPFD imports the constants of the maker's core library (Alvorio.ZTB.Core, not in the repo)
// and uses none of them.
namespace Alvorio.ZTB.Core.CommonConst { }

// frmDocCanEdit imports the client configuration of the maker's core library and the notice
// plug-in's models (neither in the repo) and uses nothing from them.
namespace Alvorio.Client.Config { }
namespace AlvorioPlugin.Zhaobgg.Model { }

// The final-file and submission-catalogue files import the maker's service references, zip, exchange,
// office and alert helpers and the shared forms (none in the repo) and use nothing from them.
namespace ZtbBizlogic { }
namespace BrivoFen.Bizlogic.ServiceReference { }
namespace BrivoFen.Bizlogic.Exchange { }
namespace BrivoFen.Bizlogic.OfficeUtil { }
namespace AlvorioWinLib.Common.Ztb { }
namespace AlvorioWinLib.Common.Zip { }
namespace BrivoFen.UI.publicfrm { }
namespace BrivoFen.UI.Alert { }
namespace BrivoFen.Bizlogic.EventArgs { }
