/*
 * Orders clipboard view items with system clipboards first, and the rest by pretty name.
 */
using System;
using System.Collections.Generic;

namespace Stuf
{
	public class Stuf2ClipboardStandardComparer : IComparer<Stuf2ClipboardViewItem>
	{
		public int Compare(Stuf2ClipboardViewItem x, Stuf2ClipboardViewItem y)
		{
			if  (x.isSystemClipboard() && y.isSystemClipboard()) {
				return 0;
			}

			if ( x.isSystemClipboard() ) {
				return -1;
			}

			if ( y.isSystemClipboard() ) {
				return 1;
			}
			
			// For two non-system items, order follows culture-sensitive string comparison of their
			// names.
			return x.prettyName().CompareTo( y.prettyName() );
		}
	}
}
