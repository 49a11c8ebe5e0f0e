/*
 * Shows a draggable dialog where the user picks a date range from a calendar as a day, week, month
 * or year. It also picks a page count from 1 to 12 and, for a day, start and end hours. The
 * calendar's selection and display events and the hour buttons all run
 * UpdateBeginEndDatesBySelection. That method rebuilds _begin and _end from the selected date
 * according to the sub-type fixed at construction, and callers read the result through StartDate,
 * EndDate and NumberOfPages. OK closes with a true dialog result unless the range falls outside
 * the years 1970 to 3000, and Escape closes without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxvoLia.Feature.Calendar
{
    ///<summary>
    /// CalendarWindow
    ///</summary>
    public partial class CalendarWindow
    {
        // member variables
        public enum CalendarSubType
        {
            /// <summary>
            /// Invalid has no branch in the label switch or in the range calculation, so it leaves
            /// both untouched.
            /// </summary>
            Monthly = 300,
            Weekly = 301, // SU-SA
            Daily = 302,
            Yearly = 303,
            Invalid = 304
        };
        /// <summary>
        /// Set once by the constructor and read by every recalculation; nothing shown changes it
        /// afterwards.
        /// </summary>
        private CalendarSubType _type;
        private List<System.DayOfWeek> _dayOfWeekList;
        /// <summary>
        /// For Daily, only the hours of _begin and _end carry over between recalculations, and the
        /// date part is replaced from the calendar selection. For the other types both are rebuilt
        /// from scratch.
        /// </summary>
        private DateTime _begin;
        private DateTime _end;
        /// <summary>
        /// Set only by the page combo handler, so it holds 1 to 12 once the constructor selects the
        /// first item.
        /// </summary>
        private int _numPages;
        /// <summary>
        /// Bounds for the hour buttons, which never move the start to 23 or the end to 0 and never
        /// let the start reach the end.
        /// </summary>
        private readonly int MinHour = 0;
        private readonly int MaxHour = 23;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="calType"></param>
        private CalendarWindow(CalendarSubType calType)
        {
            this._dayOfWeekList = new List<System.DayOfWeek>()
                                      {
                                          DayOfWeek.Sunday, DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday,
                                          DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday
                                      };
            InitializeComponent();
            // Lets the window be dragged by pressing the left button anywhere on it.
            this.MouseLeftButtonDown += (d, e) => this.DragMove();
            this._type = calType;
            // Set before the calendar handlers are attached below, so this first selection does
            // not run a range calculation.
            this._calendarControl.SelectedDate = DateTime.Today;
            for (int ix = 1; ix < 13; ++ix) // 1 to 12 month
            {
                this._comboBoxNumPages.Items.Add(ix);
            }

            // The handler is attached before SelectedIndex is set, so selecting the first item
            // (value 1) runs it and _numPages starts at 1.
            this._comboBoxNumPages.SelectionChanged += _comboBoxNumPages_SelectionChanged;
            this._comboBoxNumPages.SelectedIndex = 0;
            this._calendarControl.SelectedDatesChanged += CalendarControl_SelectedDatesChanged;
            this._calendarControl.DisplayDateChanged += _calendarControl_DisplayDateChanged;
            this._calendarControl.DisplayModeChanged += _calendarControl_DisplayModeChanged;
            // Yearly and Invalid have no case and keep the label's existing content.
            switch (this._type)
            {
                case CalendarSubType.Daily:
                    this.label1_Copy.Content = "Select the day to include on the calendar";
                    break;
                case CalendarSubType.Monthly:
                    this.label1_Copy.Content = "Select the month to include on the calendar";
                    break;
                case CalendarSubType.Weekly:
                    this.label1_Copy.Content = "Select the week to include on the calendar";
                    break;
            }
        }

        void _calendarControl_DisplayModeChanged(object sender, CalendarModeChangedEventArgs e)
        {
            // Switching between month, year and decade views selects the date now shown; because
            // the selection handler is attached, this reruns the range calculation.
            this._calendarControl.SelectedDate = this._calendarControl.DisplayDate;
        }

        void _calendarControl_DisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            // Only in month view does paging to another month move the selection. In year or
            // decade view the shown date moves without changing the range.
            if (CalendarMode.Month == this._calendarControl.DisplayMode)
            {
                this._calendarControl.SelectedDate = this._calendarControl.DisplayDate;
            }
        }

        /// <summary>
        /// ctor2
        /// </summary>
        /// <param name="calType"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="dayofweek"></param>
        public CalendarWindow(CalendarSubType calType, DateTime begin, DateTime end, DayOfWeek dayofweek)
            : this(calType)
        {
            // Only a Daily window adopts the caller's begin and end, because the Daily calculation
            // keeps their hours; the other types derive both entirely from the selection.
            if (calType == CalendarSubType.Daily)
            {
                this._begin = begin;
                this._end = end;
            }

            // The base constructor already selected today, so assigning an equal date would raise
            // no change event; in that case the range is computed directly. Otherwise the
            // assignment below raises SelectedDatesChanged, whose handler computes it.
            if (this._calendarControl.SelectedDate != null && this._calendarControl.SelectedDate == begin)
            {
                // updates begin, end dates
                this.UpdateBeginEndDatesBySelection();
            }
            else
            {
                this._calendarControl.SelectedDate = begin;
            }
        }

        /// <summary>
        /// ctor3
        /// </summary>
        public CalendarWindow()
            : this(CalendarSubType.Daily)
        {
            // Both start at midnight today, and no calculation runs here, so the range stays at
            // today until the user picks a date or an hour.
            this._begin = DateTime.Today;
            this._end = DateTime.Today;
            this.Btn_Cancel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// set Cancel button visibility
        /// </summary>
        public bool CanCancel
        {
            set
            {
                // There is only a setter: true shows the Cancel button and false collapses it, the
                // same state the parameterless constructor applies.
                this.Btn_Cancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// _calendarControl selection changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarControl_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateBeginEndDatesBySelection();
        }

        /// <summary>
        /// begin, end 날짜 계산하기
        /// </summary>
        private void UpdateBeginEndDatesBySelection()
        {
            // Reads SelectedDate.Value, so a date must be selected; the constructor selects today
            // before any handler can call this.
            UpdateBeginEndDatesBySelection(this._type,
                this._calendarControl.SelectedDate.Value,
                this._calendarControl.SelectedDate.Value.DayOfWeek);
        }

        /// <summary>
        /// begin, end 날짜 계산하기
        /// 캘린더에서 날짜 변경시
        /// </summary>
        private void UpdateBeginEndDatesBySelection(CalendarSubType calType,
            DateTime selectedDate,
            DayOfWeek selectedDateOfweek)
        {
            // Detached during the calculation because the AddRange calls and SelectedDate
            // assignments below change the selection and would re-enter this method; it is
            // reattached at the end.
            _calendarControl.SelectedDatesChanged -= this.CalendarControl_SelectedDatesChanged;
            switch (calType)
            {
                case CalendarSubType.Daily:
                    // Keeps the selected day with the current hours and zero minutes. For example,
                    // begin at 9 and end at 17 with a new day picked gives that day from 9:00 to
                    // 17:00.
                    this._begin = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day, _begin.Hour, 0, 0);
                    this._end = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day, _end.Hour, 0, 0);
                    break;
                case CalendarSubType.Monthly:
                    // The 15th of a 30-day month gives begin on the 1st; adding a month and
                    // stepping back a day gives the 30th, and the same steps suit months of 28, 29
                    // or 31 days.
                    this._begin = new DateTime(selectedDate.Year, selectedDate.Month, 1);
                    this._end = this._begin.AddMonths(1);
                    this._end = this._end.AddDays(-1);
                    // SingleRange lets the calendar highlight the whole month as one contiguous
                    // selection.
                    this._calendarControl.SelectionMode = CalendarSelectionMode.SingleRange;
                    this._calendarControl.SelectedDates.AddRange(this._begin, this._end);
                    break;
                case CalendarSubType.Weekly:
                    DayOfWeek begin = System.DayOfWeek.Sunday;
                    // Sunday is 0, so dx is how many days the selection lies after the Sunday that
                    // starts its week.
                    int dx = (int)selectedDateOfweek - (int)begin;
                    if (dx > 0) // Mon ~ Sat
                    {
                        // A Wednesday gives dx = 3, so begin is the Sunday three days earlier and
                        // end is the Saturday six days after that.
                        this._begin = selectedDate.AddDays(dx * -1);
                        this._end = this._begin.AddDays(6);
                    }
                    else if (dx < 0) // prev sat
                    {
                        dx++; // include sunday
                        this._end = selectedDate.AddDays(dx * -1);
                        this._begin = this._end.AddDays(-6);
                    }
                    else // selected is Sunday
                    {
                        this._begin = selectedDate;
                        this._end = this._begin.AddDays(6);
                    }

                    _calendarControl.SelectionMode = CalendarSelectionMode.SingleRange;
                    _calendarControl.SelectedDates.AddRange(this._begin, this._end);
                    break;
                case CalendarSubType.Yearly:
                    // MinValue's month and day are both 1, so begin is January 1 of the selected
                    // year, and adding twelve months less a day gives December 31.
                    this._begin = new DateTime(selectedDate.Year, System.DateTime.MinValue.Month, System.DateTime.MinValue.Day);
                    this._end = this._begin.AddMonths(12);
                    this._end = this._end.AddDays(-1);
                    // Unlike Monthly and Weekly, the year is not drawn as a selected range; only
                    // its first day is selected and brought into view.
                    this._calendarControl.SelectedDate = this._begin;
                    this._calendarControl.DisplayDate = this._begin;
                    break;
            }
            _calendarControl.SelectedDatesChanged += this.CalendarControl_SelectedDatesChanged;
        }

        /// <summary>
        /// begin day change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _comboBoxStartingDay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateBeginEndDatesBySelection();
        }

        private void _comboBoxNumPages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The items are the ints 1 to 12, so SelectedValue is the item itself; a value outside
            // 1 to the item count falls back to one page.
            int selectedpages = (int)this._comboBoxNumPages.SelectedValue;
            if (selectedpages > 0 && selectedpages <= this._comboBoxNumPages.Items.Count)
            {
                this._numPages = selectedpages;
            }
            else
            {
                this._numPages = 1;
            }
        }

        /// <summary>
        /// start date
        /// </summary>
        public DateTime StartDate
        {
            get { return this._begin; }
        }

        /// <summary>
        /// end date
        /// </summary>
        public DateTime EndDate
        {
            get { return _end; }
        }

        /// <summary>
        /// day of week
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            // Fixed at Sunday, the same day the Weekly calculation starts a week on.
            get { return System.DayOfWeek.Sunday; }
        }

        /// <summary>
        /// number of pages
        /// </summary>
        public int NumberOfPages
        {
            get { return this._numPages; }
        }

        /// <summary>
        /// OK button click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            // A start year before 1970 or an end year after 3000 keeps the dialog open with no
            // result and no message. Otherwise a true DialogResult closes a window opened with
            // ShowDialog.
            var hasInvalid = this.StartDate.Year < 1970 || this.EndDate.Year > 3000;
            if (hasInvalid)
            {
                return;
            }

            // dialog result
            this.DialogResult = true;
        }

        /// <summary>
        /// cancel button click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// increase begin hour
        /// 시작 시 증가
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIncStartHour(object sender, RoutedEventArgs e)
        {
            // At 23 the start cannot advance. The check below also keeps it at 22 or less and
            // below the end hour, so start 9 with end 10 stays at 9.
            if (this._begin.Hour == this.MaxHour)
            {
                return; ;
            }

            DateTime begin = this._begin.AddHours(1);
            if (begin.Hour > this.MaxHour - 1 || begin.Hour >= _end.Hour)
            {
                return;
            }

            this._begin = begin;
            // Rewrites _begin from the selected date with the new hour; only the Daily calculation
            // keeps the hour, and the other types reset it when they rebuild the range.
            this.UpdateBeginEndDatesBySelection();
        }

        /// <summary>
        /// decrease begin hour
        /// 시작시 감소
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDecStartHour(object sender, RoutedEventArgs e)
        {
            // At 0 the start cannot go lower, and moving it earlier can never reach the end hour,
            // so no end check is needed.
            if (this._begin.Hour == this.MinHour)
            {
                return; ;
            }

            DateTime begin = this._begin.AddHours(-1);
            if (begin.Hour < this.MinHour)
            {
                return;
            }

            this._begin = begin;
            this.UpdateBeginEndDatesBySelection();
        }

        /// <summary>
        /// increase end hour
        /// 종료시 증가
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIncEndHour(object sender, RoutedEventArgs e)
        {
            // At 23 the end cannot advance, and moving it later always keeps it after the start.
            if (this._end.Hour == this.MaxHour)
            {
                return; ;
            }

            DateTime end = this._end.AddHours(1);
            if (end.Hour > this.MaxHour)
            {
                return;
            }

            this._end = end;
            this.UpdateBeginEndDatesBySelection();
        }

        /// <summary>
        /// decrease end hour
        /// 종료시 감소
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDecEndHour(object sender, RoutedEventArgs e)
        {
            if (this._end.Hour == this.MinHour)
            {
                return; ;
            }

            DateTime end = this._end.AddHours(-1);
            // Keeps the end at 1 or later and strictly after the start, so start 9 with end 10
            // stays at 10.
            if (end.Hour < this.MinHour + 1 || end.Hour <= this._begin.Hour)
            {
                return;
            }

            this._end = end;
            this.UpdateBeginEndDatesBySelection();
        }

        // Function to display help
        private void OnHelp(object sender, RoutedEventArgs e)
        {
            // Help dlgbox id is 710
            int id = 710;
            Win32Helpers.ShowContextHelp(this, id);
        }

        // WPF 3.0 Context Help implementation
        private void HelpCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Help is always available, and marking the event handled stops the query from routing
            // further.
            e.CanExecute = true;
            e.Handled = true;
        }

        private void HelpCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Marks the help command handled so it does not route past this window; nothing else
            // is done here.
            e.Handled = true;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, the same as a
            // cancel.
            if (e.Key == Key.Escape)
            {
                this.Close();
                e.Handled = true;
            }
        }
    }
}
