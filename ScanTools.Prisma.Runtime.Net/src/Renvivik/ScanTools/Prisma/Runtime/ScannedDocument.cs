/*
 * Wraps a native handle as a scanned document that holds one Sheet per page and reports mark read
 * levels for a record field. Callers name a field, a character offset and a length. The name-based
 * and shorter overloads resolve the field and fill in defaults, then call the Field-based
 * three-argument overload. That overload validates the range and uses GetGridsInField to collect
 * the mark-response grids that overlap it. It then asks the scanned sheet whose position matches
 * each grid's definition sheet for that grid's levels.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
//
using Renvivik;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
//
namespace Renvivik.ScanTools.Prisma.Runtime
{
  public sealed class ScannedDocument : Document
  {

    /// <summary>
    /// Parallel to the definition's Sheets: the grid on definition sheet i is read from _Sheets[i].
    /// </summary>
    internal System.Collections.Generic.List< Sheet > _Sheets ;

    /// <summary>
    /// The flag turns true only after initialisation succeeds, so base.Dispose(true) runs before
    /// any exception thrown here propagates.
    /// </summary>
    internal ScannedDocument( IntPtr _impl ) : base( _impl )
    {
      bool b = false ;
      try
      {
        _Sheets = new System.Collections.Generic.List< Sheet >() ;

        b = true ;

      }
      finally
      {
        if ( ! b )
        {
          base.Dispose( true ) ;
        }
      }
    }

    private void ReleaseManaged() { }
    
    public System.Collections.Generic.IList< Sheet > Sheets
    {
      [ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
      get { return _Sheets.AsReadOnly() ; }
    }

    /// <summary>
    /// StartPositionInField is treated as 1-based while startPosition is 0-based. Example: a grid
    /// at start 3 with DataLength 4 covers 0-based 2..5, and gridEnd = 3-2+4 = 5. A query at 5 with
    /// length 2 overlaps it because 5&gt;=5 and 2&lt;=6. Keying by start position orders results
    /// along the field, and two grids with the same start make SortedList.Add throw.
    /// </summary>
    private System.Collections.Generic.SortedList< int, MarkResponseGrid > GetGridsInField( Field field, int startPosition, int length )
    {

      System.Collections.Generic.SortedList< int, MarkResponseGrid > ret = new System.Collections.Generic.SortedList< int, MarkResponseGrid >() ;

      foreach ( ScanTools.Prisma.ApplicationDefinition.Sheet page in _DocDefinition.Sheets )
      {
        foreach ( ScanTools.Prisma.ApplicationDefinition.Grid grid in page.Grids )
        { 
          MarkResponseGrid mrgrid = grid as MarkResponseGrid;

          //Valid Firstcharacterposition and Lastcharacterposition within the field
          if ( mrgrid != null && mrgrid.Field == field )
          {
            int gridEnd = mrgrid.StartPositionInField - 2 + mrgrid.DataLength;
            if ( ( gridEnd >= startPosition ) && ( mrgrid.StartPositionInField - 1 <= startPosition + length - 1 ) )
            {
              ret.Add( mrgrid.StartPositionInField, mrgrid );
            }
          }
        }
      }
      return ret;
    }

    public System.Collections.Generic.IList< MarkReadLevels > GetReadLevels( string fieldName, int charOffsetInField, int length )
    {
      Field field = _DocDefinition.Record.Fields[ fieldName ];

      return GetReadLevels( field, charOffsetInField, length ) ;
    }

    /// <summary>
    /// Length defaults to the rest of the field from the offset.
    /// </summary>
    public System.Collections.Generic.IList< MarkReadLevels > GetReadLevels( string fieldName, int charOffsetInField )
    {
      Field field = _DocDefinition.Record.Fields[ fieldName ] ;

      return GetReadLevels( field, charOffsetInField, field.Length - charOffsetInField ) ;
    }

    public System.Collections.Generic.IList< MarkReadLevels > GetReadLevels( string fieldName )
    {
      Field field = _DocDefinition.Record.Fields[ fieldName ];

      return GetReadLevels( field, 0, field.Length );
    }

    public System.Collections.Generic.IList< MarkReadLevels > GetReadLevels( Field field, int charOffsetInField, int length )
    {
      if( field == null )
      {
        throw new ArgumentNullException( "field" );
      }

      // A valid offset is 0 to Length-1; anything else falls through to the throw at the end.
      if ( charOffsetInField >= 0 && charOffsetInField < field.Length )
      {
        if ( length <= 0 )
        {
          throw new IndexOutOfRangeException( String.Format( "Input length ({0}) must be grerater than 0.",
                                             length ) );
        }
        
        // The last requested index, offset+length-1, must stay inside the field. Example: with
        // Length 10 and offset 4, a length of 6 ends at 9 and passes, while 7 ends at 10 and
        // throws.
        if ( length + charOffsetInField - 1 >= field.Length )
        {
          throw new IndexOutOfRangeException( String.Format( "Requested range starting at {0} for length {1} falls outside the length ({2}) of field '{3}'.", 
                                             charOffsetInField, 
                                             length, 
                                             field.Length,
                                             field.Name ) );
        }

        System.Collections.Generic.IList< MarkReadLevels > ret = new System.Collections.Generic.List< MarkReadLevels >() ;

        int indexOfmarkResponseGrid;

        System.Collections.Generic.SortedList< int, MarkResponseGrid > gridCollection = GetGridsInField( field, charOffsetInField, length );

        // Yields an empty list rather than an error when no grid covers the range or no sheets
        // were scanned.
        if ( gridCollection.Count == 0 )
        {
          return ret;
        }

        if ( _Sheets.Count < 1 )
        {
          return ret;
        }

        foreach ( MarkResponseGrid grid in gridCollection.Values )
        {
          // Grids whose definition sheet lies beyond the scanned sheets are skipped, so the result
          // can be shorter than the grid count.
          indexOfmarkResponseGrid = _DocDefinition.Sheets.IndexOf( grid.Sheet ) ;
          if ( indexOfmarkResponseGrid < _Sheets.Count )
          {
            ret.Add( _Sheets[ indexOfmarkResponseGrid ].GetReadLevels( grid ) );
          }
        }

        return ret ;
      }

      throw new IndexOutOfRangeException( String.Format( "Character Offset ({0}) of Field '{1}' must be between 0 and {2}.",
                                         charOffsetInField,
                                         field.Name,
                                         field.Length - 1 ) );
    }

    public System.Collections.Generic.IList< MarkReadLevels > GetReadLevels( Field field, int charOffsetInField )
    {
      return GetReadLevels( field, charOffsetInField, field.Length - charOffsetInField );
    }

    public System.Collections.Generic.IList< MarkReadLevels > GetReadLevels( Field field )
    {
      return GetReadLevels( field, 0, field.Length );
    }

    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
    {
      if ( disposing )
      {
        try
        {
          ReleaseManaged() ;
        }
        finally
        {
          // Runs in finally so the base is disposed even when ReleaseManaged throws.
          base.Dispose( true ) ;
        }
      }
      else
      {
        // The finalizer path skips ReleaseManaged and only lets the base release its state.
        base.Dispose( false );
      }
    }
  }
}
