// The final-file pages import namespaces that nothing in the first commit fills and from which
// they use nothing: the program logic's data builders and entities, and the UI's print settings
// (ucBDFinalFileCreateInfo, frmShengChengZBFile_ZW). They are declared here so that the usings resolve.
namespace BrivoFen.Bizlogic.DataBuilder
{
}

namespace BrivoFen.Bizlogic.Entities
{
}

namespace BrivoFen.UI.Settings.PrintSettings
{
}
