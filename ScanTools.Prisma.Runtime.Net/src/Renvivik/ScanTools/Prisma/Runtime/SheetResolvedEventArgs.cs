namespace Renvivik.ScanTools.Prisma.Runtime
{
/// <summary>Provides data for the <see cref="ScanEventId.SheetResolved"/> event.</summary>
public sealed class SheetResolvedEventArgs:SheetEventArgs
   {
   /// <summary>
   /// The event id is fixed here, so this type always reports SheetResolved.
   /// </summary>
   internal SheetResolvedEventArgs(ScanEventArgs scanEventArgs):base(ScanEventId.SheetResolved, scanEventArgs)
      {
      }

   }
}
