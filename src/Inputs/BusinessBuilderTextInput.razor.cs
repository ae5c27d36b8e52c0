/*
 * Renders an outlined MudTextField<T> in one of two forms chosen by Multiline: an auto-growing
 * multi-line field bounded by Minlines and MaxLines, or a single-line field. Both forms take their
 * text from TextValue and send value changes, typed as T, straight to the parent's
 * TextValueChanged on each keystroke.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Inputs;

public class BusinessBuilderTextInput<T> : ComponentBase
{
    [Parameter]
    public string TextValue { get; set; }
    
    [Parameter]
    public EventCallback<T> TextValueChanged { get; set; }

    [Parameter]
    public EventCallback TextChanged { get; set; }
    
    [Parameter]
    public string SearchLabel { get; set; } = string.Empty;
    
    [Parameter]
    public string PlaceHolder { get; set; } = string.Empty;
    [Parameter]
    public bool Required { get; set; }
    [Parameter]
    public bool Multiline { get; set; }
    [Parameter]
    public int Minlines { get; set; }
    [Parameter]
    public int MaxLines { get; set; } = Int32.MaxValue;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The two branches use separate sequence ranges (0 to 10 and 11 to 18), so switching
        // Multiline makes the renderer replace the field rather than patch it.
        if (Multiline)
        {
            builder.OpenComponent<MudTextField<T>>(0);
            // TextValue is a string fed to Text, while changes come back as T through
            // ValueChanged.
            builder.AddAttribute(1, "Text", TextValue);
            builder.AddAttribute(2, "Label", SearchLabel);
            builder.AddAttribute(3, "Variant", Variant.Outlined);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<T>(this, TextValueChanged));
            builder.AddAttribute(5, "Immediate", true);
            builder.AddAttribute(6, "Placeholder", PlaceHolder);
            builder.AddAttribute(7, "Required", Required);
            builder.AddAttribute(8, "AutoGrow", true);
            builder.AddAttribute(9, "Lines", Minlines);
            builder.AddAttribute(10, "MaxLines", MaxLines);
            builder.CloseComponent();
            // Returning here keeps the single-line field below from also rendering.
            return;
        }

        builder.OpenComponent<MudTextField<T>>(11);
        builder.AddAttribute(12, "Text", TextValue);
        builder.AddAttribute(13, "Label", SearchLabel);
        builder.AddAttribute(14, "Variant", Variant.Outlined);
        builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<T>(this, TextValueChanged));
        builder.AddAttribute(16, "Immediate", true);
        builder.AddAttribute(17, "Placeholder", PlaceHolder);
        builder.AddAttribute(18, "Required", Required);
        builder.CloseComponent();
    }
}
