/*
 * Sorts clipping view items by creation date, newest first: a later date sorts before an earlier
 * one, and equal dates compare as zero.
 */
using System.Collections.Generic;

namespace Stuf
{
    public class Stuf2ClippingItemCreationDateComparer : IComparer<Stuf2ClippingViewItem>
    {
        public int Compare(Stuf2ClippingViewItem x, Stuf2ClippingViewItem y)
        {
            if (x.creationDate() > y.creationDate())
            {
                // The sign is reversed because x is later, so x goes first.
                return -1;
            }
            else
            {
                if (x.creationDate() < y.creationDate())
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
