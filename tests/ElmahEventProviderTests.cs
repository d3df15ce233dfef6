/*
 * Checks that the provider logs each event to the shared in-memory ELMAH log at once when
 * buffering is off, and only at Shutdown, in arrival order, when it is on.
 */
using System;
using System.Collections.Specialized;
using Elmah;
using Xunit;

public class ElmahEventProviderTests
{
    private static ElmahEventProvider Start(string buffer)
    {
        // ErrorLog.Default is static, so entries left by another test would break the counts
        // below.
        ErrorLog.Default.Errors.Clear();
        var provider = new ElmahEventProvider();
        provider.Initialize("elmah", new NameValueCollection { { "buffer", buffer } });
        return provider;
    }

    [Fact]
    public void UnbufferedLogsAtOnceAndFailsUninitialized()
    {
        Start("false").ProcessEvent(new AppEvent("disk low", 100001));
        var error = Assert.Single(ErrorLog.Default.Errors);
        // The test expects a fixed application name, with the event code carried over as the
        // status code.
        Assert.Equal("HealthEvent", error.ApplicationName);
        Assert.Equal(100001, error.StatusCode);
        Assert.Equal("disk low", error.Message);
        Assert.IsType<HealthEventException>(error.Exception);
        // A provider that was never given Initialize must fail with a plain Exception whose
        // message names LogToElmah.
        var failure = Assert.Throws<Exception>(() => new ElmahEventProvider().ProcessEvent(new AppEvent("x", 100002)));
        Assert.StartsWith("ElmahEventProvider.LogToElmah:", failure.Message);
    }

    [Fact]
    public void BufferedLogsOnlyAtShutdown()
    {
        var provider = Start("true");
        provider.ProcessEvent(new AppEvent("disk low", 100001));
        provider.ProcessEvent(new AppEvent("queue full", 100002));
        Assert.Empty(ErrorLog.Default.Errors);
        provider.Shutdown();
        Assert.Equal(new[] { "disk low", "queue full" }, ErrorLog.Default.Errors.ConvertAll(e => e.Message));
    }
}
