namespace BusinessBuilderClients.Shared.Services;

/// <summary>
/// Answers whether a named feature flag is on. The host app registers its own implementation.
/// </summary>
public interface IHttpFeatureFlagService
{
    Task<bool> IsEnabledAsync(string flag);
}
