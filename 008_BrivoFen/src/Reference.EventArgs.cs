using System;
using System.ComponentModel;

// The completion arguments that the web-service delegates of Reference.cs and Reference.<call>.cs name (their services are
// not in the repo, so nothing raises them): each is the outcome of one finished asynchronous call.

/// <summary>Outcome of a finished GetExternBiaoDuanInfo call.</summary>
public class GetExternBiaoDuanInfoCompletedEventArgs : AsyncCompletedEventArgs
{
    public GetExternBiaoDuanInfoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

/// <summary>Outcome of a finished GetGGContent call.</summary>
public class GetGGContentCompletedEventArgs : AsyncCompletedEventArgs
{
    public GetGGContentCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

/// <summary>Outcome of a finished GetFileTemplate call.</summary>
public class GetFileTemplateCompletedEventArgs : AsyncCompletedEventArgs
{
    public GetFileTemplateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

/// <summary>Outcome of a finished GetBiaoDuanList call.</summary>
public class GetBiaoDuanListCompletedEventArgs : AsyncCompletedEventArgs
{
    public GetBiaoDuanListCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

/// <summary>Outcome of a finished GetBiaoDuanInfo call.</summary>
public class GetBiaoDuanInfoCompletedEventArgs : AsyncCompletedEventArgs
{
    public GetBiaoDuanInfoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

/// <summary>Outcome of a finished GetBiaoDuanListByCa call.</summary>
public class GetBiaoDuanListByCaCompletedEventArgs : AsyncCompletedEventArgs
{
    public GetBiaoDuanListByCaCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}
