/*
 * Renders a MudBlazor dialog whose title, body and footer come from the parent's fragments, with
 * an optional close button in the title area. Visibility follows the IsVisible parameter. Close
 * requests from the button and from MudDialog's own visibility change both reach the parent
 * through OnClosedClicked. BuildRenderTree builds the wrapper and the dialog, and delegates the
 * title to BuildTitle.
 */
using BusinessBuilderClients.Shared.Components.Buttons;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Modals;

public class BusinessBuilderModal : ComponentBase
{
    private const string CloseIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\" opacity=\".87\"/><path d=\"M12 2C6.47 2 2 6.47 2 12s4.47 10 10 10 10-4.47 10-10S17.53 2 12 2zm0 18c-4.41 0-8-3.59-8-8s3.59-8 8-8 8 3.59 8 8-3.59 8-8 8zm3.59-13L12 10.59 8.41 7 7 8.41 10.59 12 7 15.59 8.41 17 12 13.41 15.59 17 17 15.59 13.41 12 17 8.41z\"/>";

    /// <summary>
    /// Defines the fixed-corner class that BuildTitle puts on the close button's wrapper, pinning
    /// it 10px from the top and right.
    /// </summary>
    private const string ModalStyles = "<style>\n    .fixed-corner{\n        position: fixed;\n        top: 10px;\n        right: 10px;\n    }\n</style>";

    [Parameter]
    public RenderFragment Title { get; set; }
    
    [Parameter, EditorRequired]
    public RenderFragment Dialog { get; set; }
    
    [Parameter]
    public RenderFragment Footer { get; set; }
    
    [Parameter]
    public bool HideCloseButton { get; set; } = false;
    
    [Parameter, EditorRequired]
    public bool IsVisible { get; set; }
    
    [Parameter]
    public EventCallback OnClosedClicked { get; set; }

    /// <summary>
    /// The close button and the visibility callback both call this method; with no handler bound,
    /// EventCallback.InvokeAsync does nothing.
    /// </summary>
    private void Close()
    {
        OnClosedClicked.InvokeAsync();
    }

    /// <summary>
    /// Clicking the backdrop does not dismiss the dialog, but pressing Escape does.
    /// </summary>
    private DialogOptions _dialogOptions = new()
    {
        BackdropClick = false, 
        Position = DialogPosition.Center, 
        CloseOnEscapeKey = true, 
        FullWidth = true 
    };

    /// <summary>
    /// Sequence numbers stay fixed per position so Blazor's diff can match frames between renders.
    /// They need not be contiguous, and they continue across the nested fragments, with BuildTitle
    /// using 7 through 17.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "modalDialog");

        builder.OpenComponent<MudDialog>(2);
        builder.AddAttribute(3, "Options", _dialogOptions);
        builder.AddAttribute(4, "Visible", IsVisible);
        // Keeps the local copy in step when MudDialog changes visibility itself, for example on
        // Escape, and reports a close through OnClosedClicked so the parent can hide the modal.
        builder.AddAttribute<bool>(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visible => { IsVisible = visible; if (!visible) Close(); }));
        builder.AddAttribute(6, "TitleContent", (RenderFragment)BuildTitle);
        // Each region gets a wrapper div with a fixed id, and the div is emitted even when the
        // fragment is null, so a missing Footer still leaves an empty #footerContent.
        builder.AddAttribute(18, "DialogContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(19, "div");
            contentBuilder.AddAttribute(20, "id", "dialogContent");
            contentBuilder.AddContent(21, Dialog);
            contentBuilder.CloseElement();
        }));
        builder.AddAttribute(22, "DialogActions", (RenderFragment)(footerBuilder =>
        {
            footerBuilder.OpenElement(23, "div");
            footerBuilder.AddAttribute(24, "id", "footerContent");
            footerBuilder.AddContent(25, Footer);
            footerBuilder.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.AddMarkupContent(26, "\n");
        // The style block sits outside MudDialog, so this component emits it on every render
        // whether or not the dialog is shown.
        builder.AddMarkupContent(27, ModalStyles);
    }

    private void BuildTitle(RenderTreeBuilder titleBuilder)
    {
        titleBuilder.OpenElement(7, "div");
        titleBuilder.AddAttribute(8, "id", "titleContent");
        titleBuilder.AddContent(9, Title);

        // The flag removes only this button; Escape can still close the dialog through
        // _dialogOptions.
        if (!HideCloseButton)
        {
            titleBuilder.OpenElement(10, "div");
            titleBuilder.AddAttribute(11, "class", "fixed-corner");
            titleBuilder.AddAttribute(12, "aria-label", "Close Button");

            titleBuilder.OpenComponent<BusinessBuilderIconButton>(13);
            titleBuilder.AddAttribute(14, "Icon", CloseIcon);
            titleBuilder.AddAttribute(15, "Label", "Close");
            // Routes the click through Close so that OnClosedClicked is raised.
            titleBuilder.AddAttribute<MouseEventArgs>(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            titleBuilder.AddAttribute(17, "Size", BusinessBuilderSizeOptions.Large);
            titleBuilder.CloseComponent();

            titleBuilder.CloseElement();
        }

        titleBuilder.CloseElement();
    }
}
