/*
 * Keeps one clipboard's clipping view items in an observable list for bound views. On addClipping,
 * if the parent is the system clipboard, the list is sorted by creation date, and the items past
 * the cap in settings are removed and their files deleted from disk. setParentClipboard has to run
 * before addClipping, since that check reads the parent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;

namespace Stuf {
public class Stuf2ClippingsCollection : ObservableCollection<Stuf2ClippingViewItem>
{
    private Stuf2ClipboardViewItem _parentClipboard;

    public void setParentClipboard(Stuf2ClipboardViewItem cvi)
    {
        _parentClipboard = cvi;
    }
    public void addClipping(Stuf2ClippingViewItem clipping)
    {
        this.Add(clipping);
        keepNumberOfItemsInLineWithSystemClipboardCap();
    }

    public void keepNumberOfItemsInLineWithSystemClipboardCap()
    {
        if (!_parentClipboard.isSystemClipboard())
        {
            return;
        }

        int cap = Stuf.Properties.Settings.Default.CapSystemClipboardNumItems;
        if (Items.Count > cap)
        {
            Console.WriteLine("Over the cap, let's get rid of some stuff.");
            sortClippingsByCreationDate();
            // With a cap of 10 and 12 items, indexes 11 then 10 are removed; going backwards keeps
            // the indexes still to visit from shifting.
            for (int i = Items.Count() - 1; i >= cap; i--)
            {
                Stuf2ClippingViewItem item = Items.ElementAt(i);
                item.services().deleteClippingOffDisk();
                this.Remove(item);
            }
        }
    }

    protected override void InsertItem(int i, Stuf2ClippingViewItem item)
    {
        base.InsertItem(i, item);
    }


    public void sortClippingsByCreationDate()
    {
        // ObservableCollection has no in-place sort, so items are copied out, cleared and re-added
        // in comparer order.
        List<Stuf2ClippingViewItem> list = new List<Stuf2ClippingViewItem>();
        list.AddRange(Items);
        // Clear tells bound views, as each re-add below does.
        Clear();
        list.Sort(new Stuf2ClippingItemCreationDateComparer());
        foreach (Stuf2ClippingViewItem v in list)
        {
            Console.WriteLine("ORDER: " + v.creationDate());
            Add(v);
        }
    }

    /// <summary>
    /// This is a linear scan by id that returns null when nothing matches, which hasClippingWithID
    /// relies on.
    /// </summary>
    public Stuf2ClippingViewItem clippingWithID(string id)
    {
        foreach (Stuf2ClippingViewItem v in Items)
        {
            if (v.id() == id)
            {
                return v;
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike deleteAllClippings, this leaves each item's file on disk.
    /// </summary>
    public void emptyFromMemory()
    {
        while (Items.Count > 0)
        {
            RemoveAt(0);
        }
    }

    public bool hasClippingWithID(string id)
    {
        return (clippingWithID(id) != null);
    }

    public void deleteAllClippings()
    {
        foreach (Stuf2ClippingViewItem v in Items)
        {
            v.services().deleteClippingOffDisk();
        }
        this.Clear();
    }

    /// <summary>
    /// Only the first match is removed; breaking right after Remove avoids enumerating a changed
    /// collection.
    /// </summary>
    public void removeClippingWithID(string id)
    {
        foreach (Stuf2ClippingViewItem v in Items)
        {
            if (v.id() == id)
            {
                Remove(v);
                break;
            }
        }
    }

    public List<string> allClippingIDs()
    {
        List<string> l = new List<string>();
        foreach (Stuf2ClippingViewItem v in Items)
        {
            l.Add(v.id());
        }
        return l;
    }
}
}
