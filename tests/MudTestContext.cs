using Bunit;
using BusinessBuilderClients.Shared.Components.General;
using BusinessBuilderClients.Shared.Services;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;
using Xunit;

namespace BusinessBuilderClients.Shared.Components.Tests;

/// <summary>
/// A bUnit context that registers what a host app registers and renders the popover provider of
/// its layout. MudBlazor's services are only asynchronously disposable, so xunit disposes the
/// context through DisposeAsync.
/// </summary>
public abstract class MudTestContext : BunitContext, IAsyncLifetime
{
    protected readonly HashSet<string> EnabledFlags = new();
    protected readonly IRenderedComponent<MudPopoverProvider> Popovers;

    protected MudTestContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddMudServices();
        Services.AddScoped<IToastService, ToastService>();
        Services.AddSingleton<IHttpFeatureFlagService>(new FlagSet(EnabledFlags));
        Services.AddSingleton(new HttpClient());
        Popovers = Render<MudPopoverProvider>();
    }

    public Task InitializeAsync() => Task.CompletedTask;

    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();

    private class FlagSet(HashSet<string> enabled) : IHttpFeatureFlagService
    {
        public Task<bool> IsEnabledAsync(string flag) => Task.FromResult(enabled.Contains(flag));
    }
}
