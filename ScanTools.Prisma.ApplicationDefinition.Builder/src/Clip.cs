/*
 * Clip pairs a validated name with a sheet region and a rotation. The public Create factories
 * decide which region to use: Region.Empty when none is given, otherwise a region that must be
 * non-empty. Every path ends in the main internal constructor, which checks the name. The two
 * mark-response overloads first reduce their regions to one normalized bounding box through
 * ClipRegion and then chain into that constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class Clip
    {
        /// <summary>
        /// Uses Region.Empty instead of a caller region, so this is the only public way to create a
        /// Clip without a real area.
        /// </summary>
        public static Clip Create(String name, ClipRotation rotation = ClipRotation.None)
        {
            return new Clip(name, ApplicationDefinition.Region.Empty, rotation);
        }

        public static Clip Create(String name, ApplicationDefinition.Region region, ClipRotation rotation = ClipRotation.None)
        {
            // A null region and an empty region both raise ArgumentNullException with the
            // parameter name "region", so callers cannot tell the two cases apart by exception
            // type.
            if (region == null || region.IsEmpty())
            {
                throw new ArgumentNullException("region");
            }
            return new Clip(name, region, rotation);
        }

        /// <summary>
        /// Read once from ResolvedGrid.MaxName when the type initializes, so Clip names and grid
        /// names share the same length limit.
        /// </summary>
        public static int MaxName { get; } = ResolvedGrid.MaxName;

        internal ApplicationDefinition.Region Region;
        internal String Name;
        internal ClipRotation Rotation;

        /// <summary>
        /// ValidateAsPrismaSDKName runs before the length check. A name that fails both checks
        /// reports the SDK-name failure and not the length message.
        /// </summary>
        internal Clip(String name, ApplicationDefinition.Region region, ClipRotation rotation = ClipRotation.None)
        {
            name.ValidateAsPrismaSDKName();
            if (name.Length > MaxName)
            {
                throw new ApplicationDefinitionException(String.Format("The length of the Clip name cannot be more than {0}.", MaxName));
            }

            Name = name;
            Region = region;
            Rotation = rotation;
        }

        internal Clip(String name, ApplicationDefinition.MarkResponseRegion mrr, ClipRotation rotation = ClipRotation.None)
            : this(name, ClipRegion(mrr), rotation)
        {
        }

        internal Clip(String name, IList<ApplicationDefinition.MarkResponseRegion> mrr, ClipRotation rotation = ClipRotation.None)
            : this(name, ClipRegion(mrr), rotation)
        {
        }

        /// <summary>
        /// Normalizes a mark response region so Start holds the smaller column and timing line and
        /// End holds the larger. For example, Start (5,9) and End (2,3) become (2,3)-(5,9). The
        /// side always comes from Start.
        /// </summary>
        private static ApplicationDefinition.Region ClipRegion(ApplicationDefinition.MarkResponseRegion markResponseRegion)
        {
            return new ApplicationDefinition.Region(markResponseRegion.Start.SideOfSheet,
                new ApplicationDefinition.Position(
                    Math.Min(markResponseRegion.Start.CellColumn, markResponseRegion.End.CellColumn),
                    Math.Min(markResponseRegion.Start.TimingLine, markResponseRegion.End.TimingLine)),
                new ApplicationDefinition.Position(
                    Math.Max(markResponseRegion.Start.CellColumn, markResponseRegion.End.CellColumn),
                    Math.Max(markResponseRegion.Start.TimingLine, markResponseRegion.End.TimingLine)));
        }

        /// <summary>
        /// Seeds the box from the last link and widens it with every link on the same side. Links
        /// on other sides are skipped, and the last link is merged again with no effect. An empty
        /// list makes Last throw InvalidOperationException.
        /// </summary>
        private static ApplicationDefinition.Region ClipRegion(IList<ApplicationDefinition.MarkResponseRegion> links)
        {
            var result = ClipRegion(links.Last());

            foreach (var link in links)
            {
                var region = ClipRegion(link);
                if (result.Side == region.Side)
                {
                    result = new ApplicationDefinition.Region(result.Side, new ApplicationDefinition.Position(Math.Min(result.Start.X, region.Start.X), Math.Min(result.Start.Y, region.Start.Y)), new ApplicationDefinition.Position(Math.Max(result.End.X, region.End.X), Math.Max(result.End.Y, region.End.Y)));
                }
            }

            return result;
        }
    }
}
