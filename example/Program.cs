/*
 * Starts an ASP.NET Core host that renders the shared components' App with interactive server
 * rendering. It registers MudBlazor, a toast service, a flag service that reads configuration, and
 * a new HttpClient for each scope.
 */
using BusinessBuilderClients.Shared.Components.Example;
using BusinessBuilderClients.Shared.Components.Example.Components;
using BusinessBuilderClients.Shared.Components.General;
using BusinessBuilderClients.Shared.Services;
using MudBlazor.Services;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
builder.Services.AddScoped<IToastService, ToastService>();
// A flag missing from the FeatureFlags configuration section reads as false, so it stays off.
builder.Services.AddScoped<IHttpFeatureFlagService, SettingsFeatureFlagService>();
builder.Services.AddScoped(_ => new HttpClient());

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
