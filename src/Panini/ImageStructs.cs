using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;

namespace Panini
{
	/// <summary>
	/// Contains a compressed image, can convert it to a bitmap, or write it to file.
	/// </summary>
	public struct CompressedImage
	{
	  /// <summary>
	  /// The buffer.
	  /// </summary>
	  public IntPtr Buffer;
	  /// <summary>
	  /// The length.
	  /// </summary>
	  public int Length;
	  /// <summary>
	  /// Gets the bytes.
	  /// </summary>
	  /// <returns></returns>
	  public byte[] GetBytes()
	  {
	    // Buffer must point to at least Length readable bytes. A Length of 0 gives an empty array.
	    byte[] bytes=new byte[this.Length];
		//unmanaged memory, since Buffer is unmanaged.
		for(int i=0; i<this.Length; i++)
			bytes[i]=Marshal.ReadByte(Buffer, i);
	    return bytes;
	  }
	  /// <summary>
	  /// Converts to bitmap.
	  /// </summary>
	  /// <returns></returns>
	  public Bitmap ToBitmap()
	  {
      // The stream is not disposed, because the Bitmap reads from it for its whole lifetime.
      return new Bitmap(new MemoryStream(GetBytes()));
	  }
	  /// <summary>
	  /// Writes a compressed image to a file.
	  /// </summary>
	  /// <param name="filename">The name of the file.</param>
	  public void WriteImage(string filename)
	  {
	    // FileMode.Create overwrites an existing file.
	    BinaryWriter w=new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
	    w.Write(GetBytes());
	    w.Flush();
	    w.Close();
	  }
	} // End CompressedImage
	/// <summary>
	/// Contains method for getting images in the correct format.
	/// </summary>
	public struct ImagesStruct
	{
	  /// <summary>
	  /// Number associated with physical page.  Not used for Mailstream FThe doc number.
	  /// </summary>
	  public uint DocNumber;
	  /// <summary>
	  /// The pointer to the CompressedImage structure
	  /// </summary>
		private IntPtr Images;
	   /// <summary>
	   /// Whether front or back.  0 if the front, 1 if it is the back.  Not used for Mailstream.
	   /// </summary>
	  public int SnippetFront;
	  /// <summary>
	  /// Gets the array of images.
	  /// </summary>
	  public CompressedImage[] CompImage
	  {
	    get
	    {
	      // Images must point to five CompressedImage records laid out back to back.
	      CompressedImage[] images=new CompressedImage[5];
	      IntPtr ptr=Images;
	      for(int i=0; i<5; i++)
	      {
          images[i]=(CompressedImage)Marshal.PtrToStructure(ptr, typeof(CompressedImage));
          Marshal.DestroyStructure(ptr, typeof(CompressedImage));
          // The step is the marshalled record size, an IntPtr plus an int: 8 bytes in a 32-bit
          // process, or 16 in a 64-bit one after padding.
          ptr=ptr+Marshal.SizeOf(images[i]);
        }
	      return images;
	    }
	  }
		/// <summary>
		/// Converts the panini scanline to a BMP.
		/// </summary>
		/// <returns>A bitmap object, or null if the image is empty.</returns>
    public Bitmap GetImage(int index)
    {
      // Every access re-reads all five records, and an index outside 0 to 4 throws
      // IndexOutOfRangeException.
      CompressedImage image=CompImage[index];
      // A zero length marks an empty slot, and null is returned instead of building a Bitmap from
      // an empty stream.
      if(image.Length==0)
        return null;
      return new Bitmap(new MemoryStream(image.GetBytes()));
    }
    /// <summary>
    /// Writes an image to the specified file.
    /// </summary>
    /// <param name="filename">The filename to write to.</param>
    public void WriteImage(int index, string filename)
    {
      // An empty slot still creates a zero-byte file.
      CompressedImage image=CompImage[index];
      BinaryWriter w=new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
      w.Write(image.GetBytes());
      w.Flush();
      w.Close();
    }
	} // End IMAGESSTRUCT
  /// <summary>
  /// Contains method for getting images in the correct format.
  /// </summary>
  public struct SnippetImagesStruct
  {
    /// <summary>
    /// Number associated with physical page.  Not used for Mailstream FThe doc number.
    /// </summary>
    public uint DocNumber;
    /// <summary>
    /// The pointer to the CompressedImage structure
    /// </summary>
    private IntPtr Images;
    /// <summary>
    /// Whether front or back.  0 if the front, 1 if it is the back.  Not used for Mailstream.
    /// </summary>
    public int SnippetFront;
    /// <summary>
    /// Gets the array of images.
    /// </summary>
    public CompressedImage[] CompImage
    {
      get
      {
        // The layout is the same as in ImagesStruct, but with ten records, so valid indexes run
        // from 0 to 9.
        CompressedImage[] images = new CompressedImage[10];
        IntPtr ptr = Images;
        for (int i = 0; i < 10; i++)
        {
          images[i] = (CompressedImage)Marshal.PtrToStructure(ptr, typeof(CompressedImage));
          Marshal.DestroyStructure(ptr, typeof(CompressedImage));
          ptr = ptr + Marshal.SizeOf(images[i]);
        }
        return images;
      }
    }
    /// <summary>
    /// Converts the panini scanline to a BMP.
    /// </summary>
    /// <returns>A bitmap object, or null if the image is empty.</returns>
    public Bitmap GetImage(int index)
    {
      CompressedImage image = CompImage[index];
      // A zero length marks an empty slot, which returns null.
      if (image.Length == 0)
        return null;
      return new Bitmap(new MemoryStream(image.GetBytes()));
    }
    /// <summary>
    /// Writes an image to the specified file.
    /// </summary>
    /// <param name="filename">The filename to write to.</param>
    public void WriteImage(int index, string filename)
    {
      CompressedImage image = CompImage[index];
      BinaryWriter w = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
      w.Write(image.GetBytes());
      w.Flush();
      w.Close();
    }
  } // End SnippetImagesStruct
}
