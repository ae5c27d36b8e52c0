/*
 * Shows a dictionary as a scrollable, dense MudList in which each item's text is the entry's value
 * and each item's value is its key. A selection change in MudList stores the chosen key in
 * _selectedItem. Every item's click then reports that key, together with its text, to the parent
 * through ItemSelected.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Inputs;

public class BusinessBuilderListBox : ComponentBase
{
    [Parameter]
    public string Width { get; set; } = "300px";
    [Parameter]
    public string MaxHeight { get; set; } = "200px";
    /// <summary>
    /// The key becomes the selected value and the value becomes the shown text; items render in the
    /// dictionary's enumeration order.
    /// </summary>
    [Parameter]
    public Dictionary<string, string> Items { get; set; } = new();
    /// <summary>
    /// Key of the last selection made in MudList; it is null until the first selection.
    /// </summary>
    private string _selectedItem;
    [Parameter]
    public EventCallback<KeyValuePair<string,string>> ItemSelected { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(0);
        builder.AddAttribute(1, "id", "bbListBoxComponent");
        builder.AddAttribute(2, "Width", Width);
        builder.AddAttribute(3, "MaxHeight", MaxHeight);
        builder.AddAttribute(4, "Style", "overflow-y: scroll;");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(paperBuilder =>
        {
            paperBuilder.OpenComponent<MudList<string>>(6);
            paperBuilder.AddAttribute(8, "Dense", true);
            paperBuilder.AddAttribute(9, "Color", Color.Dark);
            paperBuilder.AddAttribute(10, "SelectedValue", _selectedItem);
            // Only stores the key; the parent is not notified at this step.
            paperBuilder.AddAttribute(11, "SelectedValueChanged", EventCallback.Factory.Create<string>(this, value => { _selectedItem = value; }));
            paperBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(listBuilder =>
            {
                foreach (var item in Items)
                {
                    listBuilder.OpenComponent<MudListItem<string>>(13);
                    listBuilder.AddAttribute(14, "Text", item.Value);
                    listBuilder.AddAttribute(15, "Value", item.Key);
                    // Every item shares one handler, and that handler reads _selectedItem rather
                    // than the clicked item's own key.
                    listBuilder.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ListItemClicked));
                    listBuilder.CloseComponent();
                }
            }));
            paperBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Relies on SelectedValueChanged running before OnClick; the selected key's text is looked up
    /// in Items.
    /// </summary>
    protected async Task ListItemClicked()
    {
        // A null key, or a key no longer in Items, makes the dictionary indexer throw.
        var kvp = new KeyValuePair<string, string>(_selectedItem, Items[_selectedItem]);
        await ItemSelected.InvokeAsync(kvp);
    }
}
