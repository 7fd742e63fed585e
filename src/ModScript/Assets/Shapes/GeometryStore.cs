/*
 * Keeps bounds and stopping positions for each block geometry in a dictionary keyed by the
 * geometry's integer value; Set records an entry and Get looks it up.
 */
using SeltaVel.Core.Types;
using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.Modding.Shapes
{
    public class GeometryStore
    {
        public class GeometryInfo
        {
            public BlockGeometry Geometry { get; set; }

            public string GeometryString { get { return Geometry.ToString(); } }

            public Vector3 Pos { get; set; }
            public Vector3 Neg { get; set; }

            public List<Vector3i> StoppingPositions { get; set; }
        }

        public Dictionary<int, GeometryInfo> Dictionary { get; set; } = new Dictionary<int, GeometryInfo>();

        public bool Get(BlockGeometry geometry, out GeometryInfo info)
        {
            // Returns false, with info left null, when no entry has been set for this geometry.
            return Dictionary.TryGetValue((int)geometry, out info);
        }

        public void Set(BlockGeometry geometry, Vector3 pos, Vector3 neg, List<Vector3i> stoppingPositions)
        {
            // Replaces any earlier entry for the same geometry; the stopping-position list is
            // stored by reference, not copied.
            Dictionary[(int)geometry] = new GeometryInfo()
            {
                Geometry = geometry,
                Pos = pos,
                Neg = neg,
                StoppingPositions = stoppingPositions
            };
        }
    }
}
