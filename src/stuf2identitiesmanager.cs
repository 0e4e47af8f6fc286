/*
 * Loads and caches the user identities of one clipboard, each read from an XML file in a
 * ".identities" folder under the clipboard's location. setParentClipboard must come before any
 * other call, since every path is built from the parent's location(). init then creates the folder
 * when the location is available.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Stuf
{
	public class Stuf2IdentitiesManager
	{
		private Stuf2ClipboardViewItem _parentClipboard;

		// Identities

		private List<Stuf2UserIdentity> _allIdentities;
		public List<Stuf2UserIdentity> allIdentities()
		{
			// The folder is scanned only once, so identity files added later are not seen by this
			// manager.
			if (_allIdentities != null) return _allIdentities;

			_allIdentities = new List<Stuf2UserIdentity> ();

			string[] fileArray = Directory.GetFiles(pathToIdentitiesFolder(), "*.xml");
			foreach (string fileName in fileArray) {
				System.Console.WriteLine(fileName);

				Stuf2UserIdentity identity = new Stuf2UserIdentity();
				identity.initFromXMLFile(fileName);
				_allIdentities.Add(identity);
			}

			return _allIdentities;
		}

		// Where we store identites

		public string identitiesFolderName()
		{
			return ".identities";
		}

		public string pathToIdentitiesFolder()
		{
			// For a location of C:\clips this gives C:\clips\.identities.
			return parentClipboard().location() + @"\" + identitiesFolderName();
		}

		/// <summary>
		/// Only where the clipboard's location exists; a missing location is left to loadClippings'
		/// notice and location checker.
		/// </summary>
		public void createFolderIfRequired( )
		{
			if (parentClipboard().locationAvailable() && Directory.Exists(pathToIdentitiesFolder()) == false) {
				Directory.CreateDirectory( pathToIdentitiesFolder() );
			}
		}

		// Init

		public void init( )
		{
			createFolderIfRequired();
		}

		// Standard stuff

		public void setParentClipboard(Stuf2ClipboardViewItem p)
		{
			_parentClipboard = p;
		}

		public Stuf2ClipboardViewItem parentClipboard( ) 
		{
			return _parentClipboard;
		}

	}
}
