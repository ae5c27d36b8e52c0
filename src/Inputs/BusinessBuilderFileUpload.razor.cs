/*
 * Renders a drag-and-drop file picker built on MudFileUpload, with an over-size alert, an optional
 * reminder note, and a list of the chosen files that has a remove icon on each row. A change event
 * from the picker replaces the internal file list. Each change or removal hands that same list to
 * the parent through FilesChanged and triggers a re-render. The list decides both whether the
 * alert is hidden and which rows appear below the picker, while the drag handlers only swap the
 * CSS class of the drop area.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Inputs;

public class BusinessBuilderFileUpload : ComponentBase
{
    /// <summary>
    /// Holds the files of the latest pick minus any removed since. This exact instance is what
    /// FilesChanged hands to the parent, so a later removal changes the collection the parent
    /// already holds.
    /// </summary>
    private List<IBrowserFile> _files = new();

    /// <summary>
    /// Base classes of the drop area. The drag handlers either append a border colour to this
    /// string or restore it.
    /// </summary>
    private const string DefaultDragClass = "relative rounded-lg border-2 border-dashed pa-4 mt-4 mud-width-full mud-height-full z-10";
    /// <summary>
    /// 50 MiB, which is 52,428,800 bytes, so a file of 52,428,801 bytes shows the alert. The alert
    /// text writes 50 MB as a literal, so the two must be changed together.
    /// </summary>
    private const int MaxFileSize = 1024 * 1024 * 50; //50mb

    // The alert shows if even one listed file is over the limit; such files are still kept and
    // passed to the parent.
    private bool _alertHidden => _files.All(f => f.Size <= MaxFileSize);
    /// <summary>
    /// Read when the ActivatorContent fragment renders, so a new value shows after the re-render
    /// that follows each drag event.
    /// </summary>
    private string _dragClass = DefaultDragClass;

    /// <summary>
    /// Raised with the current list after every pick and every removal. The argument passed here is
    /// never null, though its type allows it.
    /// </summary>
    [Parameter]
    public EventCallback<IReadOnlyCollection<IBrowserFile>?> FilesChanged { get; set; }

    /// <summary>
    /// When true, the italic reminder block below the picker is not rendered.
    /// </summary>
    [Parameter]
    public bool HideWarning { get; set; }
    
    /// <summary>
    /// Passed only to MudFileUpload, so the remove icons in the file rows stay clickable while this
    /// is set.
    /// </summary>
    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>
    /// Sequence numbers are fixed per source position. The file-row loop reuses the same numbers on
    /// every pass, which lets the renderer diff repeated rows.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "bbFileUploadComponent");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "alert alert-danger");
        builder.AddAttribute(4, "role", "alert");
        // Follows the files in the list, so removing the over-size ones hides it again.
        builder.AddAttribute(5, "hidden", _alertHidden);
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "oi oi-ban");
        builder.AddAttribute(8, "aria-hidden", "true");
        builder.AddMarkupContent(9, " File size exceeds the limit. Maximum allowed size is ");
        builder.OpenElement(10, "strong");
        // Limit shown to the user as a literal, kept in step with MaxFileSize by hand.
        builder.AddContent(11, 50);
        builder.AddContent(12, " MB");
        builder.CloseElement();
        builder.AddMarkupContent(13, ". ");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "id", "bbFileUploadContent");
        builder.AddAttribute(17, "class", "row");
        builder.OpenComponent<MudFileUpload<IReadOnlyList<IBrowserFile>>>(18);
        builder.AddAttribute(19, "AppendMultipleFiles", true);
        // Only this callback fills the component's list; the picker's own bound value is never
        // read.
        builder.AddAttribute(20, "OnFilesChanged", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnInputFileChanged));
        builder.AddAttribute(21, "Hidden", false);
        builder.AddAttribute(22, "InputClass", "absolute mud-width-full mud-height-full overflow-hidden z-20");
        // The input is invisible and stretched over the drop area, so clicks and drops on the
        // paper land on the file input.
        builder.AddAttribute(23, "InputStyle", "opacity:0");
        builder.AddAttribute(24, "Disabled", Disabled);
        builder.AddAttribute(25, "Style", "width: 100%;");
        // The drag events toggle a highlight class. Because the callbacks use this component as
        // receiver, each handler is followed by a re-render, which updates the paper's class.
        builder.AddAttribute(26, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, SetDragClass));
        builder.AddAttribute(27, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, ClearDragClass));
        builder.AddAttribute(28, "ondragend", EventCallback.Factory.Create<DragEventArgs>(this, ClearDragClass));
        builder.AddAttribute(29, "ActivatorContent", (RenderFragment)(templateBuilder =>
        {
            templateBuilder.OpenComponent<MudPaper>(30);
            templateBuilder.AddAttribute(31, "Height", "184px");
            templateBuilder.AddAttribute(32, "Outlined", true);
            templateBuilder.AddAttribute(33, "Class", _dragClass);
            templateBuilder.AddAttribute(34, "Style", "background: #ECF0FA;width:300px;margin: 0 auto;");
            templateBuilder.AddAttribute(35, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudText>(36);
                paperBuilder.AddAttribute(37, "Typo", Typo.h6);
                paperBuilder.AddAttribute(38, "Class", "mt-3 text-center");
                paperBuilder.AddAttribute(39, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.OpenComponent<MudIcon>(40);
                    textBuilder.AddAttribute(41, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M21 19V5c0-1.1-.9-2-2-2H5c-1.1 0-2 .9-2 2v14c0 1.1.9 2 2 2h14c1.1 0 2-.9 2-2zM8.5 13.5l2.5 3.01L14.5 12l4.5 6H5l3.5-4.5z\"/>");
                    textBuilder.AddAttribute(42, "Title", "File");
                    textBuilder.AddAttribute(43, "Color", Color.Primary);
                    textBuilder.AddAttribute(44, "Size", Size.Large);
                    textBuilder.CloseComponent();
                    textBuilder.AddMarkupContent(46, "<p>Drag and Drop Files here or</p>");
                    textBuilder.OpenComponent<MudButton>(47);
                    textBuilder.AddAttribute(48, "Variant", Variant.Outlined);
                    textBuilder.AddAttribute(49, "Color", Color.Primary);
                    textBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(buttonBuilder =>
                    {
                        buttonBuilder.AddContent(51, "Browse Files");
                    }));
                    textBuilder.CloseComponent();
                }));
                paperBuilder.CloseComponent();
            }));
            templateBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        if (!HideWarning)
        {
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "id", "bbFileUploadWarning");
            builder.AddAttribute(54, "class", "container mt-3");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "row");
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "col");
            builder.OpenComponent<MudIcon>(59);
            builder.AddAttribute(60, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M12 2C6.48 2 2 6.48 2 12s4.48 10 10 10 10-4.48 10-10S17.52 2 12 2zm1 15h-2v-6h2v6zm0-8h-2V7h2v2z\"/>");
            builder.AddAttribute(61, "Color", Color.Warning);
            builder.AddAttribute(62, "Size", Size.Small);
            builder.CloseComponent();
            builder.AddMarkupContent(63, " ");
            builder.AddMarkupContent(64, "<i>Please ensure that you are uploading the appropriate document!</i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "container mt-3");
        builder.AddAttribute(67, "id", "fileList");
        // One row per file in list order. An empty list renders only the empty container.
        foreach (var fileData in _files)
        {
            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "row my-1 py-1 border rounded");
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "col");
            builder.OpenElement(72, "strong");
            builder.AddContent(73, fileData.Name);
            builder.CloseElement();
            builder.AddContent(74, " (");
            // Shows the raw byte count, not converted to MB as in the alert.
            builder.AddContent(75, fileData.Size);
            builder.AddContent(76, " bytes)");
            builder.CloseElement();
            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "col-1 text-end");
            builder.OpenComponent<MudIcon>(80);
            builder.AddAttribute(81, "Icon", "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zM19 4h-3.5l-1-1h-5l-1 1H5v2h14V4z\"/>");
            builder.AddAttribute(82, "Title", "Remove");
            builder.AddAttribute(83, "Color", Color.Error);
            builder.AddAttribute(84, "Size", Size.Small);
            // Removal is by the file itself, so with two files of the same name the clicked one is
            // removed.
            builder.AddAttribute(85, "onclick", (Func<Task>)(() => DeleteFile(fileData)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Handles each pick or drop. It clears the drag highlight because a drop ends the drag,
    /// rebuilds the list from this event, notifies the parent, then re-renders so the alert and
    /// rows follow the new list.
    /// </summary>
    private async Task OnInputFileChanged(InputFileChangeEventArgs e)
    {
        ClearDragClass();
        
        // GetMultipleFiles throws past 10 files, but MudFileUpload already ignores a pick of more
        // than its MaximumFileCount (10) before raising OnFilesChanged.
        var files = e.GetMultipleFiles(10);

        // A fresh list, so files from an earlier pick drop out even though the picker itself is
        // set to append.
        _files = new List<IBrowserFile>();
        
        foreach (var file in files)
        {
            _files.Add(file);
        }
        
        await FilesChanged.InvokeAsync(_files);    
        
        StateHasChanged();
    }

    /// <summary>
    /// Removes the file by reference from the shared list, then raises FilesChanged again with that
    /// same instance. A file not in the list leaves it unchanged, but the parent is still notified.
    /// </summary>
    private async Task DeleteFile(IBrowserFile fileData)
    {
        _files.Remove(fileData);

        // We must load the updated list of files and bind it back to this component.
        await FilesChanged.InvokeAsync(_files);
        
        StateHasChanged();
    }

    /// <summary>
    /// Called on dragenter. The class is rebuilt from the constant, so repeated enters do not stack
    /// the extra class.
    /// </summary>
    private void SetDragClass()
    {
        _dragClass = $"{DefaultDragClass} mud-border-primary";
    }

    /// <summary>
    /// Called on dragleave and dragend, and after each pick.
    /// </summary>
    private void ClearDragClass()
    {
        _dragClass = DefaultDragClass;
    }
}
