using BusinessBuilderClients.Shared.Services;

namespace BusinessBuilderClients.Shared.Components.Example;

/// <summary>
/// The example host's own flag service: a flag is on when appsettings.json sets FeatureFlags:NAME to true.
/// </summary>
public class SettingsFeatureFlagService(IConfiguration configuration) : IHttpFeatureFlagService
{
    public Task<bool> IsEnabledAsync(string flag) => Task.FromResult(configuration.GetValue<bool>($"FeatureFlags:{flag}"));
}
