/*
 * Wraps an outlined MudTextField with a search icon as a search box with two-way binding on
 * SearchValue. Each keystroke stores the text through ValueChanged and then raises
 * SearchValueChanged and TextChanged. SetSearchValue lets a parent push text in from outside, and
 * it is also called once after the first render to apply InitialSearchValue.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Inputs;

public class BusinessBuilderSearchBox : ComponentBase
{
    [Parameter]
    public string SearchValue { get; set; }
    [Parameter]
    public string InitialSearchValue { get; set; } = string.Empty;
    [Parameter]
    public EventCallback<string> SearchValueChanged { get; set; }
    [Parameter]
    public EventCallback TextChanged { get; set; }
    [Parameter]
    public string SearchLabel { get; set; }
    [Parameter]
    public string PlaceHolder { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddAttribute(1, "Adornment", Adornment.Start);
        builder.AddAttribute(2, "AdornmentIcon", "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>");
        builder.AddAttribute(3, "Label", SearchLabel);
        builder.AddAttribute(4, "Variant", Variant.Outlined);
        builder.AddAttribute(5, "TextChanged", EventCallback.Factory.Create<string>(this, InternalTextChanged));
        // Immediate makes the field report on each keystroke rather than on blur.
        builder.AddAttribute(6, "Immediate", true);
        builder.AddAttribute(7, "Placeholder", PlaceHolder);
        builder.AddAttribute(8, "Value", SearchValue);
        // Keeps the local copy that InternalTextChanged reads.
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { SearchValue = value; }));
        builder.CloseComponent();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // Runs only after the first render, so the field first shows the parent's SearchValue and
        // then re-renders with the initial text.
        if (firstRender && InitialSearchValue != string.Empty)
        {
            SearchValue = InitialSearchValue;
            SetSearchValue(InitialSearchValue);
        }
    }

    /// <summary>
    /// The string passed by TextChanged is discarded, and the current SearchValue is sent instead.
    /// </summary>
    private async Task InternalTextChanged()
    {
        // Awaited, so an exception from the parent's handlers reaches the renderer.
        await SearchValueChanged.InvokeAsync(SearchValue);
        await TextChanged.InvokeAsync();
    }

    /// <summary>
    /// Sets the text, raises both callbacks without awaiting them, and requests a re-render so the
    /// field shows the new text.
    /// </summary>
    public void SetSearchValue(string searchValue)
    {
        SearchValue = searchValue;
        SearchValueChanged.InvokeAsync(SearchValue);
        TextChanged.InvokeAsync();
        StateHasChanged();
    }
}
