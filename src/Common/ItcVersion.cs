using System;

namespace Nokia.Multimedia.Euphoria.Common
{
  /// <summary>
  /// Data management structure to keep high-level object information about ITC files.
  /// </summary>
  public struct ItcVersion
  {
    private string _extension;
    private int _headerLength;
    private byte[] _imageSeperator;

    internal ItcVersion(string extension, int headerLength, byte[] imageSeperator)
    {
      _extension = extension;
      _headerLength = headerLength;
      _imageSeperator = imageSeperator;
    }

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="obj">The object to compare with.</param>
    /// <returns>True if equal, otherwise false.</returns>
    public override bool Equals(object obj)
    {
      // Equality is defined entirely by the == operator, so a boxed ItcVersion compares by
      // extension, header length and separator bytes rather than by identity.
      return (obj is ItcVersion) && this == (ItcVersion)obj;
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>The hash code.</returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Compares the extension, header length and image separator of two versions.
    /// </summary>
    public static bool operator ==(ItcVersion lhs, ItcVersion rhs)
    {
      if (object.ReferenceEquals(lhs, rhs))
      {
        return true;
      }

      if (object.Equals(lhs, null) || object.Equals(rhs, null))
      {
        return false;
      }

      // Extensions match without regard to case, so "ITC" and "itc" count as the same version.
      if (!string.Equals(lhs.Extension, rhs.Extension, StringComparison.OrdinalIgnoreCase))
      {
        return false;
      }

      if (!object.Equals(lhs.HeaderLength, rhs.HeaderLength))
      {
        return false;
      }

      // Both separators must be non-null here; a default ItcVersion holds a null array, and
      // reading its Length throws NullReferenceException.
      if (lhs.ImageSeperator.Length != rhs.ImageSeperator.Length)
      {
        return false;
      }

      // Arrays of equal length that differ in any single byte make the versions unequal.
      for (int index = 0; index < lhs.ImageSeperator.Length; index++)
      {
        if (lhs.ImageSeperator[index] != rhs.ImageSeperator[index])
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns the negation of the equality operator.
    /// </summary>
    public static bool operator !=(ItcVersion lhs, ItcVersion rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>
    /// The file extension of the ITC version.
    /// </summary>
    public string Extension
    {
      get { return _extension; }
    }

    /// <summary>
    /// The header length of the ITC version.
    /// </summary>
    public int HeaderLength
    {
      get { return _headerLength; }
    }

    /// <summary>
    /// The bytes separating the header from the image data.
    /// </summary>
    public byte[] ImageSeperator
    {
      get { return _imageSeperator; }
    }
  }
}
