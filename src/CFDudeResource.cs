/*
 * Loads named entries from an assembly's embedded .resources through ResourceManager, returning a
 * Bitmap, an Icon or decoded bytes. Each method strips ".resources" from the given name to get the
 * manager's base name and asks for one entry. The Bitmap and Icon readers return null when the
 * entry is absent or of another exact type, and ReadStream expects a Base64 string.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace EvleTro
{
	/// <summary>
	/// Summary description for CFDudeResource.
	/// </summary>
	public class CFDudeResource
	{
		static public Bitmap ReadBitmapResource(Assembly assembly, string resourceName, string bitmapName)
		{
			Bitmap bitmap = null;

			// Both "Pics.resources" and "Pics" give the base name "Pics". GetObject returns null
			// for a missing entry, so an unknown bitmapName yields null rather than an exception.
			ResourceManager rm = new ResourceManager(resourceName.Replace(".resources", string.Empty), assembly);
			object obj = rm.GetObject(bitmapName);
			if (obj != null)
			{
				Type type = obj.GetType(); 
				if (type == typeof(Bitmap)) 
				{
					bitmap = (Bitmap)obj; 
				}
			}

			return bitmap;
		} 

		static public Icon ReadIconResource(Assembly assembly, string resourceName, string bitmapName)
		{
			Icon icon = null;
			ResourceManager rm = new ResourceManager(resourceName.Replace(".resources", string.Empty), assembly);
			object obj = rm.GetObject(bitmapName);
			if (obj != null)
			{
				Type type = obj.GetType(); 
				if (type == typeof(Icon))
				{
					icon = (Icon)obj; 
				}
			}
			return icon;
		} 

		static public byte[] ReadStream(Assembly assembly, string resourceName, string StreamName)
		{
			try
			{
				byte[] returnArray = null;
			ResourceManager rm = new ResourceManager(resourceName.Replace(".resources", string.Empty), assembly);
			// The entry must be a string. A missing entry or text that is not Base64 throws here
			// and lands in the catch, which shows the message and returns null.
			byte[] obj = Convert.FromBase64String((string) rm.GetObject(StreamName));
			if (obj != null)
			{
				Type type = obj.GetType(); 
				if (type == typeof(byte[])) 
				{
					returnArray = obj; 
				}
			}

			return returnArray;
			}
			catch (Exception ex)
			{
				MessageBox.Show("ReadStream>>" + ex.Message + "++" + ex.ToString());
				return null;
			}
		}
	}

}
