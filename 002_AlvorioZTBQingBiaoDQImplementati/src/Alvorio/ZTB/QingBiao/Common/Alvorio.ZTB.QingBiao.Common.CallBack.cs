/*
 * Defines a callback type that receives an integer message code and a native-sized integer
 * argument.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alvorio.ZTB.QingBiao.Common
{
	internal delegate void CallBack(int wXceedMessage, nint lParam);
}
