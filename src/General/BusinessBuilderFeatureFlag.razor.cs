/*
 * Chooses between two caller-supplied fragments by asking the injected feature flag service
 * whether RequiredFlag is enabled. It does this once, during initialization, and reports the
 * result through OnFeatureFlagInitialized.
 */
using BusinessBuilderClients.Shared.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BusinessBuilderClients.Shared.Components.General;

public class BusinessBuilderFeatureFlag : ComponentBase
{
    private bool _flagState;

    [Parameter] [EditorRequired] public string RequiredFlag { get; set; } = null!;
    [Parameter] public RenderFragment? FlagIsOn { get; set; }
    [Parameter] public RenderFragment? FlagIsOff { get; set; }
    [Parameter] public bool Fake404 { get; set; }
    [Parameter] public EventCallback<bool> OnFeatureFlagInitialized { get; set; }
    [Inject] private IHttpFeatureFlagService FeatureFlagService { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Until the lookup completes, _flagState is false, so the off branch renders first and can
        // be replaced once the await finishes.
        if (_flagState)
        {
            builder.AddContent(0, FlagIsOn);
        }
        else
        {
            // When the flag is off, Fake404 takes precedence over FlagIsOff.
            if (Fake404)
            {
                builder.AddMarkupContent(1, "<p>Sorry, there's nothing at this address.</p>");
            }
            else
            {
                builder.AddContent(2, FlagIsOff);
            }
        }
    }

    protected override async Task OnInitializedAsync()
    {
        // The flag is read once per component instance, so a later change to RequiredFlag is not
        // rechecked.
        _flagState = await FeatureFlagService.IsEnabledAsync(RequiredFlag);
        await OnFeatureFlagInitialized.InvokeAsync(_flagState);
    }
}
