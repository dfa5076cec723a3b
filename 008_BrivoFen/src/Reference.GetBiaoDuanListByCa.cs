using System.CodeDom.Compiler;
using System.Xml.Serialization;

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void GetBiaoDuanListByCaCompletedEventHandler(object sender, GetBiaoDuanListByCaCompletedEventArgs e);
