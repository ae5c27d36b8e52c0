/*
 * Generic dropdown built on MudSelect. Each entry of SelectionOptions becomes an item labelled
 * with its own text, and a choice goes straight to the parent's ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Inputs;

public class BusinessBuilderSelector<T> : ComponentBase
{
    [Parameter]
    public T DefaultValue { get; set; }
    
    [Parameter]
    public EventCallback<T> ValueChanged { get; set; }

    [Parameter]
    public List<T> SelectionOptions { get; set; }
    [Parameter] public string Label { get; set; } = "";
    [Parameter] public Origin AnchorPoint { get; set; } = Origin.BottomCenter;

    [Parameter] public Variant Variant { get; set; } = Variant.Outlined;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudSelect<T>>(0);
        builder.AddAttribute(1, "Value", DefaultValue);
        builder.AddAttribute(2, "Label", Label);
        builder.AddAttribute(3, "Variant", Variant);
        builder.AddAttribute(4, "AnchorOrigin", AnchorPoint);
        // Wraps the parent's callback again with this component as receiver.
        builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<T>(this, ValueChanged));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(optionsBuilder =>
        {
            foreach (var option in SelectionOptions)
            {
                optionsBuilder.OpenComponent<MudSelectItem<T>>(7);
                optionsBuilder.AddAttribute(8, "Value", option);
                optionsBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(itemBuilder =>
                {
                    // Rendered through the object overload of AddContent, so the label is the
                    // option's ToString text.
                    itemBuilder.AddContent(10, option);
                }));
                optionsBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}
