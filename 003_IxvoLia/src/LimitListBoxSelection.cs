using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

/// <summary>
/// Keeps at most maxCount items selected in a ListBox by deselecting any selected past that count.
/// </summary>
public class LimitListBoxSelection
{
    int _maxCount;
    bool _suspendEvent; // to prevent re-entry while items are being unselected
    ListBox _list;

    public LimitListBoxSelection( ListBox lstBox, int maxCount )
    {
        _list = lstBox;
        _maxCount = maxCount;

        // disable ctrl+A select all
        KeyBinding shiftReverseSelection = new KeyBinding( ApplicationCommands.NotACommand, Key.A, ModifierKeys.Control );
        _list.InputBindings.Add(shiftReverseSelection);
    }

    /// <summary>
    /// Meant to be called from the list's selection-changed handling; deselecting raises that event
    /// again, which _suspendEvent ignores.
    /// </summary>
    public void DoLimit()
    {
        if( (_list.SelectedItems.Count > _maxCount)
            && !_suspendEvent
        )
        {
            // Items are collected first, because removing them inside the loop would
            // shrink SelectedItems while it is indexed.
            List<object> lstNeedUnSelectItems = new List<object>();

            _suspendEvent = true;
            for( int i = _maxCount; i <= _list.SelectedItems.Count - 1; ++i )
            {
                lstNeedUnSelectItems.Add(_list.SelectedItems[i]);
            }
            foreach (object item in lstNeedUnSelectItems)
            {
                _list.SelectedItems.Remove(item);
            }
            _suspendEvent = false;
        }

    }
}
