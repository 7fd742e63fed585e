/*
 * Estimates per-face drag factors for every block geometry by casting a grid of parallel rays at
 * its mesh from each of six axis directions. MeasureAllDrags walks all geometries, and MeasureDrag
 * resolves each one's visual mesh and extents from its shape preset, waits for that mesh to load,
 * then runs DoFace once per direction. DoFace counts attempts, hits and the summed angle between
 * each hit normal and the ray.
 */
using SeltaVel.Core.Id;
using SeltaVel.Core.Intersections;
using SeltaVel.Core.Types;
using SeltaVel.Modding.Types;
using System;
using System.Threading;
using UnityEngine;

namespace SeltaVel.Modding.Shapes
{
    public class DragMeasurement
    {
        public GeometryStore MeasureAllDrags()
        {
            GeometryStore store = new GeometryStore();
            for (int i = 0; i < (int)BlockGeometry.NumberOfEntries; i++)
            {
                BlockGeometry geometry = (BlockGeometry)i;

                MeshInfo info;
                if (MeasureDrag(geometry, out info))
                    store.Set(geometry, new Vector3(info.Right.DragFactor, info.Up.DragFactor, info.Front.DragFactor), new Vector3(info.Left.DragFactor, info.Down.DragFactor, info.Back.DragFactor), null);
            }

            return store;
        }

        public bool MeasureDrag(BlockGeometry geometry, out MeshInfo info)
        {
            Vector3i sizePos;
            Vector3i sizeNeg;
            ComponentId id = GetMeshData(geometry, out sizePos, out sizeNeg);

            MeshDefinition definition;
            if (Configured.i.Meshes.Find(id, out definition))
            {
                int index = 0;

                // Blocks the calling thread, polling every 10 ms; after 101 failed polls, roughly
                // a second, it throws.
                while (!definition.SafeMesh.HasMesh)
                {
                    Thread.Sleep(10);
                    index++;
                    if (index > 100) throw new Exception("no mesh");
                }

                info = PerformMeasurement(definition.SafeMesh, sizePos, sizeNeg);
                return true;
            }

            info = null;
            return false;
        }

        MeshInfo PerformMeasurement(SeltaVel.Core.AssetReadWrite.Obj.ISafeMesh mesh, Vector3i sizePos, Vector3i sizeNeg)
        {
            MeshInfo info = new MeshInfo();

            // Each face is named for the side its rays start from: Back casts forward, so its rays
            // start at z = -10. The first two axis arguments span the grid and the third is the
            // ray axis.
            info.Back = DoFace(mesh, Vector3.forward, 0, 1, 2, sizePos, sizeNeg);
            info.Front = DoFace(mesh, Vector3.back, 0, 1, 2, sizePos, sizeNeg);

            info.Right = DoFace(mesh, Vector3.left, 2, 1, 0, sizePos, sizeNeg);
            info.Left = DoFace(mesh, Vector3.right, 2, 1, 0, sizePos, sizeNeg);

            info.Down = DoFace(mesh, Vector3.up, 2, 0, 1, sizePos, sizeNeg);
            info.Up = DoFace(mesh, Vector3.down, 2, 0, 1, sizePos, sizeNeg);

            return info;
        }

        FaceInfo DoFace(SeltaVel.Core.AssetReadWrite.Obj.ISafeMesh mesh, Vector3 dir, int axis0, int axis1, int axisx, Vector3i sizePos, Vector3i sizeNeg)
        {
            FaceInfo info = new FaceInfo();

            float spacing = 1f / 2f;
            float delta = 0.05f;

            // The grid reaches half a unit past the preset extents at a 0.05 step; with both
            // extents 0 it runs from -0.5 to 0.5, about 21 samples per axis, so about 441 rays.
            for (float a = sizeNeg[axis0] - spacing; a <= sizePos[axis0] + spacing; a += delta)
            {
                for (float b = sizeNeg[axis1] - spacing; b <= sizePos[axis1] + spacing; b += delta)
                {
                    Vector3 origin = new Vector3();
                    origin[axis0] = a;
                    origin[axis1] = b;
                    origin[axisx] = 10 * -dir[axisx];

                    info.Attempts++;

                    Vector3 normal;
                    if (Intersect(mesh, origin, dir, out normal))
                    {
                        double angle = GetAngle(normal, dir);
                        info.AngleSum += angle;
                        info.Hits++;
                    }
                }
            }

            return info;
        }

        double GetAngle(Vector3 normal, Vector3 dir)
        {
            // Comparing against both the normal and its negation makes the result independent of
            // face winding, keeping it within 0 to 90 degrees.
            float angle = Mathf.Min(Mathf.Abs(Vector3.Angle(normal, dir)), Mathf.Abs(Vector3.Angle(-normal, dir)));

            return angle;
        }

        bool Intersect(SeltaVel.Core.AssetReadWrite.Obj.ISafeMesh mesh, Vector3 origin, Vector3 dir, out Vector3 normal)
        {
            Vector3 point;
            return RaycastMesh.FindIntersectionPointSimple(origin, dir, mesh, out point, out normal);
        }

        ComponentId GetMeshData(BlockGeometry geometry, out Vector3i sizePos, out Vector3i sizeNeg)
        {
            ReferenceToComponentId visual = new ReferenceToComponentId();
            ItemDefinitionDrag drag = new ItemDefinitionDrag();
            float volume;
            string className;

            // Only the visual reference and the extents are used; the drag, volume and class name
            // outputs are discarded.
            new ShapePresets().ApplyPreset(geometry, visual, drag, out sizePos, out sizeNeg, out volume, out className);

            return visual.Reference;
        }
    }
}
