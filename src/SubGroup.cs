/*
 * Plain holder for a sub-group's measurements and layout flags: its width at the large, medium and
 * small sizes, its element count, and whether it is fixed to full height or restricted to one
 * column. Each property reads and writes its backing field with no checks, so every value starts
 * at zero or false.
 */
namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon
{
     class SubGroup
     {
         private int elementCount;
         private bool isFullHeightFixed;
         private bool isOneColumnRestricted;
         private double largeWidth;
         private double mediumWidth;
         private double smallWidth;

         public SubGroup()
         {

         }

         public double LargeWidth
         {
             get { return largeWidth; }
             set { largeWidth = value; }

         }

         public double MediumWidth
         {
             get { return mediumWidth; }
             set { mediumWidth = value; }

         }

         public double SmallWidth
         {
             get { return smallWidth; }
             set { smallWidth = value; }

         }

         public int ElementCount
         {
             get { return elementCount; }
             set { elementCount = value; }

         }

         public bool IsFullHeightFixed
         {
             get { return isFullHeightFixed; }
             set { isFullHeightFixed = value; }

         }

         public bool IsOneColumnRestricted
         {
             get { return isOneColumnRestricted; }
             set { isOneColumnRestricted = value; }

         }

     }
}
