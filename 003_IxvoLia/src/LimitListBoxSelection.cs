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
            // Containers are collected first, because clearing IsSelected inside the loop would
            // shrink SelectedItems while it is indexed.
            List<ListBoxItem> lstNeedUnSelectItems = new List<ListBoxItem>();

            _suspendEvent = true;
            for( int i = _maxCount; i <= _list.SelectedItems.Count - 1; ++i )
            {
                ListBoxItem lb = _list.ItemContainerGenerator.ContainerFromItem(_list.SelectedItems[i]) as ListBoxItem;
                lstNeedUnSelectItems.Add(lb);
            }
            foreach (ListBoxItem lb in lstNeedUnSelectItems)
            {
                lb.IsSelected = false;
            }
            _suspendEvent = false;
        }

    }
}
