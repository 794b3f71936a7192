namespace Renvivik.ScanTools.Prisma.Runtime
{
using Renvivik.ScanTools.Prisma.Runtime.Hosting;

/// <summary>Provides data for all the session level events.</summary>
public class ScanSessionEventArgs:SessionEventArgs
   {
   /// <summary>Gets the <see cref="Renvivik.ScanTools.Prisma.Runtime.Hosting.SessionCreateParams"/> for the current session.</summary>
   public readonly SessionCreateParams SessionCreateParams;

   /// <summary>Gets the <see cref="Scanner"/> associated with the current transport.</summary>
   public readonly Scanner ActiveScanner;

   internal ImageSource _Slk;

   /// <summary>The type of event.</summary>
   public readonly ScanEventId EventId;

   internal ScanSessionEventArgs(ScanEventId eventId, ScanEventArgs scanEventArgs):base(eventId, scanEventArgs)
      {
      // Stays false until every field is set, so a throw part way through releases the base
      // resources; the caller never receives the object and could not dispose it.
      bool initialized=false;
      try
         {
         SessionCreateParams=scanEventArgs.SessionCreateParams;
         ActiveScanner=scanEventArgs.ActiveScanner;
         EventId=eventId;
         // Wait and SessionComplete events always leave the Slk null; every other event takes it
         // from scanEventArgs.
         if(eventId == ScanEventId.Wait)
            { 
            _Slk=null;
            }
         else if(eventId ==  ScanEventId.SessionComplete)
            {
            _Slk=null;
            }
         else
            {
            _Slk= scanEventArgs.Slk;
            }
         initialized=true;
         }
      finally
         {
         if(!initialized)
             {base.Dispose(true);}
         }      
      } //~ScanSessionEventArgs
   
   internal ImageSource Slk
      {
      get
         {
         return(_Slk);
         }
      set
         {
         _Slk=value;
         }
      }

   /// <summary>
   /// On .NET Framework 4 and later, this lets handlers in this method see corrupted-state
   /// exceptions such as access violations.
   /// </summary>
   [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]

   protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
      // We only clean up managed references when the dispose method is called explicitly by a calling procedure.
      if(disposing)
         {
         try
            {
            // The finally block still disposes the base when this throws.
            dispose();
            }
         finally
            {
            base.Dispose(true);
            }
         // Returning here keeps the base from being disposed a second time with false.
         return;
         }
      
      // We clean up the unmanaged references (if any) during finalization.
      base.Dispose(false);
      } //~Dispose

   private void dispose()
      { 
      } 
   }
}//~ScanTools.Prisma.Runtime
