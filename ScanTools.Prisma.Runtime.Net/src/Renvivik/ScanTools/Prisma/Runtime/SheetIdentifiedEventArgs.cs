namespace Renvivik.ScanTools.Prisma.Runtime
{      
/// <summary>Provides data for the <see cref="ScanEventId.SheetIdentified"/> event.</summary>
public sealed class SheetIdentifiedEventArgs:SheetEventArgs
   {
   /// <summary>
   /// The event id is fixed here, so this type always reports SheetIdentified.
   /// </summary>
   internal SheetIdentifiedEventArgs(ScanEventArgs scanEventArgs):base(ScanEventId.SheetIdentified, scanEventArgs)
      {
      }
   }
}
