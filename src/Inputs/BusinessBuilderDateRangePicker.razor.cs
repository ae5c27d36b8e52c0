using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using MudBlazor.Extensions;
using MudBlazor.Utilities;

namespace BusinessBuilderClients.Shared.Components.Inputs;

/// <summary>
/// Date range picker on top of MudBaseDatePicker that keeps the start and end as text in two
/// outlined fields, next to a submit button. Text typed or picked from the calendar is parsed only
/// in OnDateRangeChanged, which writes Start and End onto the bound DateRange. The calendar's day
/// styling and title are worked out again from that text on each render.
/// </summary>
public class BusinessBuilderDateRangePicker : MudBaseDatePicker
{
    /// <summary>
    /// SVG markup used as the end adornment of both text fields; clicking it toggles the picker
    /// popup.
    /// </summary>
    private const string CalendarEditIcon = "<rect fill=\"none\" height=\"24\" width=\"24\"/><path d=\"M12,22H5c-1.11,0-2-0.9-2-2L3.01,6c0-1.1,0.88-2,1.99-2h1V2h2v2h8V2h2v2h1c1.1,0,2,0.9,2,2v6h-2v-2H5v10h7V22z M22.13,16.99 l0.71-0.71c0.39-0.39,0.39-1.02,0-1.41l-0.71-0.71c-0.39-0.39-1.02-0.39-1.41,0l-0.71,0.71L22.13,16.99z M21.42,17.7l-5.3,5.3H14 v-2.12l5.3-5.3L21.42,17.7z\"/>";

    /// <summary>
    /// SVG markup for the small icon drawn between the start and end fields.
    /// </summary>
    private const string SplitArrowIcon = "<g><rect fill=\"none\" height=\"24\" width=\"24\"/></g><g><path d=\"M22,12c0-5.52-4.48-10-10-10C6.48,2,2,6.48,2,12s4.48,10,10,10C17.52,22,22,17.52,22,12z M4,12c0-4.42,3.58-8,8-8 c4.42,0,8,3.58,8,8s-3.58,8-8,8C7.58,20,4,16.42,4,12z M16,12l-4,4l-1.41-1.41L12.17,13H8v-2h4.17l-1.59-1.59L12,8L16,12z\"/></g>";

    /// <summary>
    /// Style block added after the component markup in BuildRenderTree; its bb- classes match the
    /// Class values set in BuildInputContent.
    /// </summary>
    private const string PickerStyles = "<style>\n    .bb-date-range-picker-split-icon {\n        background-color: white;\n        margin: calc(52px/2) -8px 0;\n        z-index: 2;\n    }\n\n    .bb-date-range-picker-submit-button {\n        float: right;\n        height: 56px;\n        margin-left: 4px;\n        margin-top: 6px;\n    }\n\n    .bb-date-range-picker {\n        align-items: unset;\n        display: flex;\n        flex-wrap: nowrap;\n        min-width: 320px;\n    }\n\n    .mud-picker-view {\n        margin-top: 70px;\n    }\n\n    button.mud-button-root.mud-button.mud-button-text.mud-button-text-inherit.mud-button-text-size-medium.mud-ripple.mud-button-year {\n        text-decoration: underline;\n    }\n    \n    .mud-picker-datepicker-toolbar .mud-button-date{\n    font-size: 1.5rem;\n    }\n</style>";

    /// <summary>
    /// Raw text of the start field. It is the single source that GetDayClasses, GetTitleDateString
    /// and OnDayClickedAsync parse from.
    /// </summary>
    private string _firstDate = string.Empty;

    /// <summary>
    /// Raw text of the end field. OnDayClickedAsync sets it to null after a first click, so the end
    /// is still pending.
    /// </summary>
    private string _secondDate = string.Empty;
    /// <summary>
    /// Set to an empty DateRange at init and read only by the fallback branches of GetDayClasses.
    /// </summary>
    private DateRange _dateRange;

    private string _firstDateErrorText = string.Empty;

    private string _secondDateErrorText = string.Empty;

    /// <summary>
    /// Captured by AddComponentReferenceCapture during render, so it is only usable once the fields
    /// have rendered.
    /// </summary>
    private MudTextField<string> _startDateLineReference;

    private MudTextField<string> _endDateLineReference;
    /// <summary>
    /// True while the parent's submit callback is running; it shows the spinner and disables the
    /// button.
    /// </summary>
    private bool _awaiting;

    /// <summary>
    /// Recomputed at the end of OnDateRangeChanged from the two field error flags.
    /// </summary>
    private bool _hasDateError;
    private bool _firstDateError { get; set; }

    private bool _secondDateError { get; set; }

    /// <summary>
    /// The submit button is disabled while a field is invalid or a submit is still running.
    /// </summary>
    private bool _disabled => _hasDateError || _awaiting;
    /// <summary>
    /// Tells the base picker to work in range mode.
    /// </summary>
    protected override bool IsRange => true;

    /// <summary>
    /// Must be non-null before init. OnDateRangeChanged sets Start and End on this same instance
    /// rather than replacing it.
    /// </summary>
    [Parameter] public DateRange DateRange { get; set; }

    [Parameter] public EventCallback<DateRange> DateRangeChanged { get; set; }

    [Parameter] public EventCallback OnSubmitButtonClicked { get; set; }

    /// <summary>
    /// Replaces the base picker's input with the two fields and the submit button built in
    /// BuildInputContent.
    /// </summary>
    protected override RenderFragment InputContent => BuildInputContent;

    /// <summary>
    /// Renders the base picker through Render, which uses InputContent, and then adds the style
    /// block.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddContent(0, Render);
        builder.AddMarkupContent(1, "\n\n");
        builder.AddMarkupContent(2, PickerStyles);
    }

    /// <summary>
    /// Both fields bind Text and Value to the raw strings. TextChanged only stores what is typed,
    /// and parsing waits until OnBlur runs OnDateRangeChanged.
    /// </summary>
    private void BuildInputContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "bb-date-range-picker");

        builder.OpenComponent<MudTextField<string>>(2);
        builder.AddAttribute(3, "Adornment", Adornment.End);
        builder.AddAttribute(4, "AdornmentIcon", CalendarEditIcon);
        builder.AddAttribute(5, "Error", _firstDateError);
        builder.AddAttribute(6, "ErrorText", _firstDateErrorText);
        builder.AddAttribute(7, "Label", "Start Date");
        builder.AddAttribute(8, "OnAdornmentClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleStateAsync));
        builder.AddAttribute(9, "OnBlur", EventCallback.Factory.Create<FocusEventArgs>(this, OnDateRangeChanged));
        // Selects the whole text on focus, so typing replaces the old date; the returned task is
        // not awaited.
        builder.AddAttribute(10, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => { _startDateLineReference.SelectAsync(); }));
        // A click anywhere in the field also toggles the popup, not only the adornment.
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleStateAsync));
        builder.AddAttribute(12, "Text", _firstDate);
        builder.AddAttribute(13, "TextChanged", EventCallback.Factory.Create<string>(this, FirstDateChanged));
        builder.AddAttribute(14, "Value", _firstDate);
        builder.AddAttribute(15, "Variant", Variant.Outlined);
        builder.AddComponentReferenceCapture(16, reference => _startDateLineReference = (MudTextField<string>)reference);
        builder.CloseComponent();

        builder.OpenComponent<MudIcon>(17);
        builder.AddAttribute(18, "Class", "bb-date-range-picker-split-icon");
        builder.AddAttribute(19, "Icon", SplitArrowIcon);
        builder.AddAttribute(20, "Size", Size.Small);
        builder.CloseComponent();

        builder.OpenComponent<MudTextField<string>>(21);
        builder.AddAttribute(22, "Adornment", Adornment.End);
        builder.AddAttribute(23, "AdornmentIcon", CalendarEditIcon);
        builder.AddAttribute(24, "Error", _secondDateError);
        builder.AddAttribute(25, "ErrorText", _secondDateErrorText);
        builder.AddAttribute(26, "Label", "End Date");
        builder.AddAttribute(27, "OnAdornmentClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleStateAsync));
        builder.AddAttribute(28, "OnBlur", EventCallback.Factory.Create<FocusEventArgs>(this, OnDateRangeChanged));
        builder.AddAttribute(29, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => { _endDateLineReference.SelectAsync(); }));
        builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleStateAsync));
        builder.AddAttribute(31, "Text", _secondDate);
        builder.AddAttribute(32, "TextChanged", EventCallback.Factory.Create<string>(this, SecondDateChanged));
        builder.AddAttribute(33, "Value", _secondDate);
        builder.AddAttribute(34, "Variant", Variant.Outlined);
        builder.AddComponentReferenceCapture(35, reference => _endDateLineReference = (MudTextField<string>)reference);
        builder.CloseComponent();

        // The submit button only raises OnSubmitButtonClicked; the range itself is pushed to the
        // parent on blur or after a calendar pick.
        builder.OpenComponent<MudButton>(36);
        builder.AddAttribute(37, "Class", "bb-date-range-picker-submit-button");
        builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SubmitButtonClicked));
        builder.AddAttribute(39, "Variant", Variant.Filled);
        builder.AddAttribute(40, "Color", Color.Primary);
        builder.AddAttribute(41, "Disabled", _disabled);
        builder.AddAttribute(42, "ChildContent", (RenderFragment)(content =>
        {
            // While the submit callback runs, a small spinner shows before the label.
            if (_awaiting)
            {
                content.OpenComponent<MudProgressCircular>(43);
                content.AddAttribute(44, "Class", "ms-n1");
                content.AddAttribute(45, "Size", Size.Small);
                content.AddAttribute(46, "Indeterminate", true);
                content.CloseComponent();
                content.OpenComponent<MudText>(47);
                content.AddAttribute(48, "Class", "ms-2");
                content.AddAttribute(49, "ChildContent", (RenderFragment)(text => text.AddContent(50, "Submit")));
                content.CloseComponent();
            }
            else
            {
                content.OpenComponent<MudText>(51);
                content.AddAttribute(52, "ChildContent", (RenderFragment)(text => text.AddContent(53, "Submit")));
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Action row under the calendar with a single Close button that toggles the popup.
    /// </summary>
    private void BuildPickerActions(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.OpenComponent<MudButton>(1);
        builder.AddAttribute(2, "Color", Color.Primary);
        builder.AddAttribute(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleStateAsync));
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(content => content.AddContent(5, "Close")));
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override Task OnInitializedAsync()
    {
        // Shows two months side by side so that a range across a month boundary is visible.
        DisplayMonths = 2;
        AdornmentAriaLabel = "Open Date Range Selection";

        // Shows the incoming range in the current culture's short date form, the form the fields
        // are parsed in; an unset start or end leaves its field empty. A null DateRange throws here.
        _firstDate = DateRange.Start?.ToShortDateString() ?? string.Empty;
        _secondDate = DateRange.End?.ToShortDateString() ?? string.Empty;
        _dateRange = new DateRange();
        // Because PickerActions is set here, the PickerActions == null check in OnDayClickedAsync
        // is false and only AutoClose triggers SubmitAsync.
        PickerActions = ctx => BuildPickerActions;

        return base.OnInitializedAsync();
    }

    /// <summary>
    /// Stores the typed text unparsed; an invalid value is flagged only on blur.
    /// </summary>
    private void FirstDateChanged(string value)
    {
        _firstDate = value;
    }

    private void SecondDateChanged(string value)
    {
        _secondDate = value;
    }

    /// <summary>
    /// Parses both fields, shows each one again as a short date and writes it to DateRange, or
    /// flags the field. It then checks the order and always notifies the parent, even when a field
    /// is in error. An empty field is accepted as valid.
    /// </summary>
    private async Task OnDateRangeChanged()
    {
        if (DateTime.TryParse(_firstDate, out var firstDate) || _firstDate == string.Empty)
        {
            _firstDate = firstDate.ToShortDateString();
            DateRange.Start = firstDate;
            _firstDateError = false;
            _firstDateErrorText = string.Empty;
            StateHasChanged();
        }
        else
        {
            _firstDateError = true;
            _firstDateErrorText = "Start Date is invalid.";
            StateHasChanged();
        }

        if (DateTime.TryParse(_secondDate, out var secondDate) || _secondDate == string.Empty)
        {
            _secondDate = secondDate.ToShortDateString();
            // Stretches the end to the last second of its day, so the range covers that whole day;
            // a parsed end of day D at 00:00 is stored as D 23:59:59.
            DateRange.End = new DateTime(secondDate.Year, secondDate.Month, secondDate.Day, 23, 59, 59);
            _secondDateError = false;
            _secondDateErrorText = string.Empty;
            StateHasChanged();
        }
        else
        {
            _secondDateError = true;
            _secondDateErrorText = "End Date is invalid.";
            StateHasChanged();
        }

        // Compares the parsed values; an end that failed to parse is already flagged and is not
        // compared as DateTime.MinValue. Only the start field gets the ordering message, while both
        // fields are flagged.
        if (!_secondDateError && firstDate > secondDate)
        {
            _firstDateError = true;
            _secondDateError = true;
            _firstDateErrorText = "The Start Date is after the End Date.";
        }

        // Drives the submit button's Disabled state on the next render.
        _hasDateError = _firstDateError || _secondDateError;

        // Passes the same DateRange instance that was just changed, so the parent sees the change
        // even without two-way binding.
        await DateRangeChanged.InvokeAsync(DateRange);
    }

    /// <summary>
    /// Parses both fields on every call; text that cannot be parsed leaves DateTime.MinValue. The
    /// checks run in order and the first match wins: outside the month, strictly between, start,
    /// end, a single-day range from _dateRange, after the start, then today.
    /// </summary>
    protected override string GetDayClasses(int month, DateTime day)
    {
        DateTime.TryParse(_firstDate, out var firstDate);
        DateTime.TryParse(_secondDate, out var secondDate);
        var cssBuilder = new CssBuilder("mud-day");
        cssBuilder.AddClass(AdditionalDateClassesFunc?.Invoke(day) ?? string.Empty);
        // Days from the next or previous month in a grid are hidden.
        if (day < GetMonthStart(month) || day > GetMonthEnd(month))
        {
            cssBuilder = cssBuilder.AddClass("mud-hidden");
            return cssBuilder.Build();
        }

        // Strictly between start and end: with a start on the 3rd and an end on the 7th, the 4th
        // to the 6th match. A pending end parses to MinValue, so nothing matches here.
        if (_firstDate != null && _secondDate != null && firstDate < day && secondDate > day ||
            (_firstDate == null && _dateRange != null && _dateRange.Start < day && _dateRange.End > day))
        {
            cssBuilder = cssBuilder.AddClass("mud-range");
            cssBuilder = cssBuilder.AddClass("mud-range-between");
            cssBuilder = cssBuilder.AddClass($"mud-current mud-{Color.ToDescriptionString()}-text mud-button-outlined mud-button-outlined-{Color.ToDescriptionString()}",
                day == DateTime.Today);

            return cssBuilder.Build();
        }

        // The start day is checked before the end day, so when start and end are the same day it
        // is styled as the start.
        if (_firstDate != null && day == firstDate ||
            (_firstDate == null && _dateRange != null && _dateRange.Start == day && DateRange.End != day))
        {
            cssBuilder = cssBuilder.AddClass("mud-selected");
            cssBuilder = cssBuilder.AddClass("mud-range");
            cssBuilder = cssBuilder.AddClass("mud-range-start-selected");
            cssBuilder = cssBuilder.AddClass("mud-range-selection", _firstDate != null);
            cssBuilder = cssBuilder.AddClass($"mud-theme-{Color.ToDescriptionString()}");

            return cssBuilder.Build();
        }

        // The end day only matches while the end text is non-null, so it matches once an end has
        // been picked or typed.
        if (_firstDate != null && _secondDate != null && day == secondDate ||
            (_firstDate == null && _dateRange != null && _dateRange.Start != day && _dateRange.End == day))
        {
            cssBuilder = cssBuilder.AddClass("mud-selected");
            cssBuilder = cssBuilder.AddClass("mud-range");
            cssBuilder = cssBuilder.AddClass("mud-range-end-selected");
            cssBuilder = cssBuilder.AddClass($"mud-theme-{Color.ToDescriptionString()}");
            return cssBuilder.Build();
        }

        if (_firstDate == null && _dateRange != null && _dateRange.Start == _dateRange.End && _dateRange.Start == day)
        {
            cssBuilder = cssBuilder.AddClass("mud-selected");
            cssBuilder = cssBuilder.AddClass($"mud-theme-{Color.ToDescriptionString()}");
            return cssBuilder.Build();
        }

        // After a first click, every later day in the month gets the selection classes, which
        // shows a preview before the end is chosen.
        if (_firstDate != null && day > firstDate)
        {
            cssBuilder = cssBuilder.AddClass("mud-range", _secondDate == null && day != DateTime.Today);
            cssBuilder = cssBuilder.AddClass("mud-range-selection");
            cssBuilder = cssBuilder.AddClass($"mud-range-selection-{Color.ToDescriptionString()}", _firstDate != null);
            cssBuilder = cssBuilder.AddClass($"mud-current mud-{Color.ToDescriptionString()}-text mud-button-outlined mud-button-outlined-{Color.ToDescriptionString()}",
                day == DateTime.Today);

            return cssBuilder.Build();
        }

        // Today gets an outlined marker only when no earlier rule matched.
        if (day == DateTime.Today)
        {
            cssBuilder = cssBuilder.AddClass("mud-current");
            cssBuilder = cssBuilder.AddClass($"mud-button-outlined mud-button-outlined-{Color.ToDescriptionString()}");
            cssBuilder = cssBuilder.AddClass($"mud-{Color.ToDescriptionString()}-text");
            return cssBuilder.Build();
        }

        return cssBuilder.Build();
    }

    /// <summary>
    /// The first click, a click before the current start, or a click after a full range starts a
    /// new range.
    /// The end date is stored as text only, and DateRange is not updated until OnDateRangeChanged
    /// runs.
    /// </summary>
    protected override async Task OnDayClickedAsync(DateTime dateTime)
    {
        // A start that cannot be parsed becomes MinValue, so the before-start test is false for
        // every clicked day.
        DateTime.TryParse(_firstDate, out var firstDate);
        // Worked case: start on the 10th and end pending. A click on the 15th falls through and
        // becomes the end, while a click on the 5th starts a new range from the 5th. Any click
        // while an end is set also starts over.
        if (_firstDate == null || firstDate > dateTime || !string.IsNullOrEmpty(_secondDate))
        {
            // Clears the end so that GetDayClasses shows the preview and the next click is taken
            // as the end.
            _secondDate = null;
            _firstDate = dateTime.ToShortDateString();
            return;
        }

        _secondDate = dateTime.ToShortDateString();

        // Submits to the base picker only when there are no custom actions or AutoClose is set.
        if (PickerActions == null || AutoClose)
        {
            await SubmitAsync();
        }

        // The popup closes after the base ClosingDelay; only then is the text parsed and DateRange
        // updated and sent to the parent.
        await Task.Delay(ClosingDelay);
        await CloseAsync(false);
        await OnDateRangeChanged();
    }

    /// <summary>
    /// Builds the popup title from the field text and falls back to the bound range. With the start
    /// on the 10th and the end pending, the end parses to MinValue, so start &gt; end and only the
    /// start is shown.
    /// </summary>
    protected override string GetTitleDateString()
    {
        DateTime.TryParse(_secondDate, out var endDateTime);
        DateTime.TryParse(_firstDate, out var startDateTime);
        if (startDateTime > endDateTime)
        {
            return FormatTitleDate(startDateTime);
        }

        // Both fields parsed and in order: the title shows start - end.
        if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MinValue)
        {
            return FormatTitleDate(startDateTime) + " - " + FormatTitleDate(endDateTime);
        }

        // Neither field gives a usable pair, so the title uses the bound DateRange.
        if (DateRange?.Start != null)
        {
            return FormatTitleDate(DateRange.Start) + " - " + FormatTitleDate(DateRange.End);
        }

        return "";
    }

    /// <summary>
    /// The first month shown is StartMonth if set, otherwise the month of the range start,
    /// otherwise the current month.
    /// </summary>
    protected override DateTime GetCalendarStartOfMonth()
    {
        return (StartMonth ?? DateRange?.Start ?? DateTime.Today).StartOfMonth(Culture);
    }

    /// <summary>
    /// Turns a Gregorian year into the culture's calendar year by its offset from a reference date,
    /// which is the range start or today. A year four below the reference year returns the
    /// reference's culture year minus 4.
    /// </summary>
    protected int GetCalendarYear(int year)
    {
        var yearDate = DateRange?.Start ?? DateTime.Today;
        var yearDifference = yearDate.Year - year;
        return Culture.Calendar.GetYear(yearDate) - yearDifference;
    }

    /// <summary>
    /// The difference taken here is already in culture years, so the result works out to
    /// Culture.Calendar.GetYear(yearDate).
    /// </summary>
    protected override int GetCalendarYear(DateTime yearDate)
    {
        var currentMonth = DateRange?.Start ?? DateTime.Today;
        var yearDifference = Culture.Calendar.GetYear(currentMonth) - Culture.Calendar.GetYear(yearDate);
        return Culture.Calendar.GetYear(currentMonth) - yearDifference;
    }

    /// <summary>
    /// Because this runs through an EventCallback on the component, a render happens while the
    /// parent's callback is awaited, which shows the spinner, and again after _awaiting is reset.
    /// </summary>
    private async Task SubmitButtonClicked()
    {
        _awaiting = true;
        await OnSubmitButtonClicked.InvokeAsync();
        _awaiting = false;
    }
}
