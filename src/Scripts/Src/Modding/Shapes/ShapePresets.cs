/*
 * Turns a block geometry value into the data needed to place that block: it sets the drag model,
 * fills in size extents and a volume, and attaches either a mesh or a class name. A single switch
 * handles every geometry. Solid shapes point the passed mesh reference at a mesh looked up by a
 * fixed Guid in the configured mesh set, and leave the class name empty. Plate_ shapes clear the
 * mesh reference and return a class name instead. Results reach the caller through out parameters
 * and through changes to the mesh reference and drag settings objects it passes in; a geometry
 * with no case logs an error, plays a failure sound and leaves the defaults.
 */
using System;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Types;
using SeltaVel.Core.UiSounds;
using SeltaVel.Modding;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Displayer.Types;
using UnityEngine;


namespace SeltaVel.Modding.Shapes
{
	/// <summary>
	/// Has no fields, so results depend only on the arguments and on the mesh set read through
	/// Configured.i at call time; separate instances behave the same and calls need no order.
	/// </summary>
	public class ShapePresets
	{
		/// <summary>
		/// Writes into the caller's meshReference and dragSettings objects and returns the rest
		/// through out parameters. For most shapes the z component of sizePos is one less than the
		/// length in the case name, for example Cuboid3m gives (0,0,2); sizeNeg is zero for every
		/// geometry. Solid shapes return a volume and an empty className, plate shapes return a
		/// className with the mesh reference cleared, and Offset shapes follow their own z rule
		/// noted at their cases.
		/// </summary>
		public void ApplyPreset(BlockGeometry geometry, ReferenceToComponentId meshReference, ItemDefinitionDrag dragSettings, out Vector3i sizePos, out Vector3i sizeNeg, out float volume, out string className)
		{
			// Runs before the switch, so the drag model is set for every geometry, including
			// values that reach the default branch and get no other data.
			dragSettings.SetDragModel(geometry);

			// All four outputs get defaults before the switch because out parameters must be
			// assigned on every path. Cases that skip an assignment keep these values:
			// DownSlope1m, Wedge1mBack and Wedge1mFront never set sizePos, no Plate_ case sets
			// volume, and no mesh case sets className. Nothing after this line changes sizeNeg, so
			// it is always zero.
			sizeNeg = Vector3i.zero;
			sizePos = Vector3i.zero;
			// Plate_ cases never overwrite this, so they all report volume 1 whatever their size;
			// Plate_FlatPlate4m returns 1, the same as Plate_FlatPlate1m.
			volume = 1f;
			// Stays empty for every mesh-based case and for unknown geometry; only the Plate_
			// cases fill it in.
			className = "";
			switch (geometry)
			{
			// For cuboids the volume equals the length and the z extent is the length minus one:
			// Cuboid4m gives sizePos (0,0,3) and volume 4.
			case BlockGeometry.Cuboid1m:
				sizePos = new Vector3i(0, 0, 0);
				// Looks up a mesh by its fixed Guid, reads its ComponentId and stores it in
				// meshReference, replacing whatever the reference held before. Each case has its
				// own Guid, so editing one changes the mesh for that geometry alone.
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("0351e648-f409-430d-b45f-ec58f7b1623f")).ComponentId;
				volume = 1f;
				break;
			case BlockGeometry.Cuboid2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("88f4b9f4-8060-42d4-bdfe-a64433b715f3")).ComponentId;
				volume = 2f;
				break;
			case BlockGeometry.Cuboid3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("2a34d93b-6ebb-4c12-89d5-61f968dd2b4e")).ComponentId;
				volume = 3f;
				break;
			case BlockGeometry.Cuboid4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("f5e5a86e-4d3e-433f-8953-d2c9cd8d8366")).ComponentId;
				volume = 4f;
				break;
			// Leaves sizePos at the zero default, which matches the explicit (0,0,0) used by other
			// 1m shapes. Down slopes report half their length as volume: DownSlope1m 0.5 up to
			// DownSlope4m 2.
			case BlockGeometry.DownSlope1m:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("23876c97-1486-4b4b-8911-2e88b8584b5f")).ComponentId;
				volume = 0.5f;
				break;
			case BlockGeometry.DownSlope2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("4b6fa256-2e64-4b67-9ae0-2282bad6b2d7")).ComponentId;
				volume = 1f;
				break;
			case BlockGeometry.DownSlope3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("da54820b-ca24-4a42-84c3-6b1be5fd2144")).ComponentId;
				volume = 1.5f;
				break;
			case BlockGeometry.DownSlope4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("1ccb279e-9ae8-4bc6-ba09-dd999e5e31aa")).ComponentId;
				volume = 2f;
				break;
			// Square corners report a quarter of their length as volume, and the Left and Right
			// variants of a size share both figures: 1m gives 0.25, 2m 0.5, 3m 0.75, 4m 1.
			case BlockGeometry.RightSquareCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("a6155f52-cb74-4f95-837f-45ff8910d3d4")).ComponentId;
				volume = 0.25f;
				break;
			case BlockGeometry.LeftSquareCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("899da97e-8eaa-41b8-80a5-0d7e8b04f40f")).ComponentId;
				volume = 0.25f;
				break;
			case BlockGeometry.RightSquareCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("36a6e2ce-8e46-402c-a63b-cc3cfb68c313")).ComponentId;
				volume = 0.5f;
				break;
			case BlockGeometry.LeftSquareCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("2ace8860-90f9-441b-ac15-1447719fbda1")).ComponentId;
				volume = 0.5f;
				break;
			// The Right 3m and 4m cases come before the Left 3m case; a switch matches by value,
			// so their order has no effect.
			case BlockGeometry.RightSquareCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("8690de84-c26d-48a6-b606-ef2d11db1ddd")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.RightSquareCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("ea859daa-7ce8-4f59-9b42-75365a7db9d5")).ComponentId;
				volume = 1f;
				break;
			case BlockGeometry.LeftSquareCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("ae305734-a9b0-46a9-919b-ecddfa33f307")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.LeftSquareCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("8a704448-b1ca-4757-9a0d-ad03a1b00e47")).ComponentId;
				volume = 1f;
				break;
			// Triangle corners use the same figures as square corners: z extent length minus one
			// and volume a quarter of the length, so RightTriangleCorner2m gives (0,0,1) and 0.5.
			case BlockGeometry.RightTriangleCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("12264189-878c-492c-ac8c-a4302c47f8ff")).ComponentId;
				volume = 0.25f;
				break;
			case BlockGeometry.LeftTriangleCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("3ec1a63a-5806-405b-978e-d14906f32214")).ComponentId;
				volume = 0.25f;
				break;
			case BlockGeometry.RightTriangleCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("f73fc0f3-b918-4cbb-b96f-958759d86fd7")).ComponentId;
				volume = 0.5f;
				break;
			case BlockGeometry.LeftTriangleCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("1cc99447-d41c-4e34-9226-299a6bf2c3ef")).ComponentId;
				volume = 0.5f;
				break;
			case BlockGeometry.RightTriangleCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("073587f6-d584-47d9-8e8e-b493984ebf02")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.LeftTriangleCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("55946a69-35b4-4dea-a11c-ab6c242bfb8c")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.RightTriangleCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("37d0035b-478a-483e-b774-113f193b8f2b")).ComponentId;
				volume = 1f;
				break;
			case BlockGeometry.LeftTriangleCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("b849b3ac-6059-4c3f-86a4-089c1758c50b")).ComponentId;
				volume = 1f;
				break;
			// Inverted corners report three quarters of their length as volume: 1m gives 0.75, 2m
			// 1.5, 3m 2.25 and 4m 3, with the same value on each side.
			case BlockGeometry.RightInvertedTriangleCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("7dc75b63-3b95-4fd3-bdd8-14931856d4ed")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("aaee11e5-f5fe-4e5f-92ec-2c913044d544")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.RightInvertedTriangleCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("364f9315-a6ca-4cc2-8403-d5c4fe192c57")).ComponentId;
				volume = 1.5f;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("0ff9789e-74dd-4036-aa9b-306d81581ace")).ComponentId;
				volume = 1.5f;
				break;
			case BlockGeometry.RightInvertedTriangleCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("845777a3-a9f4-42ff-bf2f-16c637b9aed5")).ComponentId;
				volume = 2.25f;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("6928cafb-9cd2-4a37-899e-834b8993f11d")).ComponentId;
				volume = 2.25f;
				break;
			case BlockGeometry.RightInvertedTriangleCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("2639ac32-1400-48ee-8094-1d8b437e84b0")).ComponentId;
				volume = 3f;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("b46ef3f4-423e-4420-b818-f9ff7fc73cba")).ComponentId;
				volume = 3f;
				break;
			// Both facing down slopes use z extent 3 and volume 2, the same figures as
			// DownSlope4m, so they take up the z extent of the 4m shapes.
			case BlockGeometry.LeftFacingDownSlope1m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("b5c0b653-8a0b-4ac1-a13f-60b9fe871b4a")).ComponentId;
				volume = 2f;
				break;
			case BlockGeometry.RightFacingDownSlope1m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("901501be-eba9-475b-900a-f5230f2e8a9d")).ComponentId;
				volume = 2f;
				break;
			// Pole volumes grow by 0.7853982 per metre of length: Pole2m is twice that, Pole3m
			// three times and Pole4m four times, within float rounding.
			case BlockGeometry.Pole1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("fa52190b-d356-4750-8e60-a8d0400b4831")).ComponentId;
				volume = 0.7853982f;
				break;
			case BlockGeometry.Pole2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("8656f78c-86cd-49bc-bcd7-9ced583fc461")).ComponentId;
				volume = 1.5707964f;
				break;
			case BlockGeometry.Pole3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("1ea30b98-9a7a-40db-acb4-40686df28eec")).ComponentId;
				volume = 2.3561945f;
				break;
			case BlockGeometry.Pole4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("e206cb23-5ea9-4a85-b594-33d55a782dc1")).ComponentId;
				volume = 3.1415927f;
				break;
			// Plain wedges report half their length as volume, the same figures as the down
			// slopes: Wedge2m gives 1, Wedge4m gives 2.
			case BlockGeometry.Wedge1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("c90d1757-f19c-4bd3-85b0-6872a9d324a6")).ComponentId;
				volume = 0.5f;
				break;
			case BlockGeometry.Wedge2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("86936129-1f7e-4d8d-9294-7688bdd68766")).ComponentId;
				volume = 1f;
				break;
			case BlockGeometry.Wedge3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("4f717648-a7f0-4275-b7cf-02a4c4d63fff")).ComponentId;
				volume = 1.5f;
				break;
			case BlockGeometry.Wedge4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("6540597c-d28b-46b9-8a96-458eee5bb164")).ComponentId;
				volume = 2f;
				break;
			// Back and front wedges split each length in a 3:1 ratio, so a matching pair adds up
			// to the full length: Wedge3mBack 2.25 plus Wedge3mFront 0.75 gives 3. The 1m pair
			// sets no sizePos and keeps the zero default.
			case BlockGeometry.Wedge1mBack:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("18bf1278-abfa-44c2-8624-172d2dec9b6b")).ComponentId;
				volume = 0.75f;
				break;
			case BlockGeometry.Wedge1mFront:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("77d4caa8-b6a9-4bb1-b7e3-c13637df8e9b")).ComponentId;
				volume = 0.25f;
				break;
			case BlockGeometry.Wedge2mBack:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("7a0c8b83-f024-44f7-8ba1-271dfdb5d21a")).ComponentId;
				// Here the mesh is set before sizePos, the reverse of most cases; the two
				// assignments do not depend on each other, so the order does not matter.
				sizePos = new Vector3i(0, 0, 1);
				volume = 1.5f;
				break;
			case BlockGeometry.Wedge2mFront:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("676ff71c-2892-420a-ad84-c2b4f3d27bdf")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 0.5f;
				break;
			case BlockGeometry.Wedge3mBack:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("00a2d902-4f2d-4b46-988c-b0e25599cb17")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 2.25f;
				break;
			case BlockGeometry.Wedge3mFront:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("2c0e19ac-5d84-433f-a805-d14026c57d58")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 0.75f;
				break;
			case BlockGeometry.Wedge4mBack:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("47e229d2-773e-42f4-b125-348970ffec3c")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 3f;
				break;
			case BlockGeometry.Wedge4mFront:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("e3a20eb4-ecb1-4985-ac6a-1a7ef7af7baa")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1f;
				break;
			// Plate shapes take no mesh: ClearReference empties the reference and the class name
			// alone identifies the shape. The string is returned exactly as written and is not
			// built from the enum name, so renaming an enum member does not change it.
			case BlockGeometry.Plate_FlatPlate1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "FlatPlate1m";
				break;
			case BlockGeometry.Plate_FlatPlate2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "FlatPlate2m";
				break;
			case BlockGeometry.Plate_FlatPlate3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "FlatPlate3m";
				break;
			case BlockGeometry.Plate_FlatPlate4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "FlatPlate4m";
				break;
			// The class name differs from the enum name here: Plate_Slope sizes return SlopedPlate
			// names, for example Plate_Slope3m gives SlopedPlate3m with sizePos (0,0,2).
			case BlockGeometry.Plate_Slope1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "SlopedPlate1m";
				break;
			case BlockGeometry.Plate_Slope2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "SlopedPlate2m";
				break;
			case BlockGeometry.Plate_Slope3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "SlopedPlate3m";
				break;
			case BlockGeometry.Plate_Slope4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "SlopedPlate4m";
				break;
			case BlockGeometry.Plate_TriangleCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "TriangleCorner1m";
				break;
			case BlockGeometry.Plate_TriangleCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "TriangleCorner2m";
				break;
			case BlockGeometry.Plate_TriangleCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "TriangleCorner3m";
				break;
			case BlockGeometry.Plate_TriangleCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "TriangleCorner4m";
				break;
			// Mirrored variants keep the z extent of the matching plain size and add the Mirrored
			// suffix to the class name, so Plate_TriangleCorner2mMirrored gives (0,0,1) and
			// TriangleCorner2mMirrored.
			case BlockGeometry.Plate_TriangleCorner1mMirrored:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "TriangleCorner1mMirrored";
				break;
			case BlockGeometry.Plate_TriangleCorner2mMirrored:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "TriangleCorner2mMirrored";
				break;
			case BlockGeometry.Plate_TriangleCorner3mMirrored:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "TriangleCorner3mMirrored";
				break;
			case BlockGeometry.Plate_TriangleCorner4mMirrored:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "TriangleCorner4mMirrored";
				break;
			// Inverted triangle corner plates return InverseCorner class names rather than the
			// enum wording, for example Plate_InvertedTriangleCorner4m gives InverseCorner4m.
			case BlockGeometry.Plate_InvertedTriangleCorner1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "InverseCorner1m";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "InverseCorner2m";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "InverseCorner3m";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "InverseCorner4m";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner1mMirrored:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "InverseCorner1mMirrored";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner2mMirrored:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "InverseCorner2mMirrored";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner3mMirrored:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "InverseCorner3mMirrored";
				break;
			case BlockGeometry.Plate_InvertedTriangleCorner4mMirrored:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "InverseCorner4mMirrored";
				break;
			// Flat triangle plates follow the same pattern: the z extent is the length minus one
			// and the class name is the enum name without the Plate_ prefix.
			case BlockGeometry.Plate_FlatTriangle1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "FlatTriangle1m";
				break;
			case BlockGeometry.Plate_FlatTriangle2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "FlatTriangle2m";
				break;
			case BlockGeometry.Plate_FlatTriangle3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "FlatTriangle3m";
				break;
			case BlockGeometry.Plate_FlatTriangle4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "FlatTriangle4m";
				break;
			case BlockGeometry.Plate_FlatTriangle1mMirrored:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "FlatTriangle1mMirrored";
				break;
			case BlockGeometry.Plate_FlatTriangle2mMirrored:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "FlatTriangle2mMirrored";
				break;
			case BlockGeometry.Plate_FlatTriangle3mMirrored:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "FlatTriangle3mMirrored";
				break;
			case BlockGeometry.Plate_FlatTriangle4mMirrored:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "FlatTriangle4mMirrored";
				break;
			// Sloped triangle plates, plain and mirrored, also use the enum name without Plate_ as
			// the class name.
			case BlockGeometry.Plate_SlopedTriangle1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "SlopedTriangle1m";
				break;
			case BlockGeometry.Plate_SlopedTriangle2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "SlopedTriangle2m";
				break;
			case BlockGeometry.Plate_SlopedTriangle3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "SlopedTriangle3m";
				break;
			case BlockGeometry.Plate_SlopedTriangle4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "SlopedTriangle4m";
				break;
			case BlockGeometry.Plate_SlopedTriangle1mMirrored:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "SlopedTriangle1mMirrored";
				break;
			case BlockGeometry.Plate_SlopedTriangle2mMirrored:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "SlopedTriangle2mMirrored";
				break;
			case BlockGeometry.Plate_SlopedTriangle3mMirrored:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "SlopedTriangle3mMirrored";
				break;
			case BlockGeometry.Plate_SlopedTriangle4mMirrored:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "SlopedTriangle4mMirrored";
				break;
			// Twice sloped triangle plates finish the plate group; like every plate case they
			// leave volume at the default 1.
			case BlockGeometry.Plate_TwiceSlopedTriangle1m:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle1m";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle2m:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle2m";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle3m:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle3m";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle4m:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle4m";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle1mMirrored:
				sizePos = new Vector3i(0, 0, 0);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle1mMirrored";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle2mMirrored:
				sizePos = new Vector3i(0, 0, 1);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle2mMirrored";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle3mMirrored:
				sizePos = new Vector3i(0, 0, 2);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle3mMirrored";
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle4mMirrored:
				sizePos = new Vector3i(0, 0, 3);
				meshReference.ClearReference();
				className = "TwiceSlopedTriangle4mMirrored";
				break;
			// For transition slopes the z extent comes from the larger length in the name minus
			// one, so 1mTo2m gives (0,0,1). Left and Right variants share the same figures.
			// Volumes are listed values rather than multiples of the length: 1mTo2m 0.84, 2mTo3m
			// 1.34, 3mTo4m 1.67.
			case BlockGeometry.Slope1mTo2mTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("860a504b-5368-4d44-b50d-0df4b450e5a6")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 0.84f;
				break;
			case BlockGeometry.Slope1mTo2mTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("80b38279-2e61-494d-b551-5f01938e77df")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 0.84f;
				break;
			// Right is listed before Left for this size and several below; matching is by value,
			// so the order of the cases has no effect.
			case BlockGeometry.Slope2mTo3mTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("3eec2376-7c39-4859-84a6-83b1027a0cfb")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1.34f;
				break;
			case BlockGeometry.Slope2mTo3mTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("fae3ac99-2bc6-45aa-a207-ea4127164ccc")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1.34f;
				break;
			case BlockGeometry.Slope3mTo4mTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("8342b5f6-6484-4a73-abe7-e4d657d7441b")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1.67f;
				break;
			case BlockGeometry.Slope3mTo4mTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("37f6857b-3125-485d-9ca2-5a6453775ef5")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1.67f;
				break;
			// 1mTo4m uses z extent 3 and volume 1. The 1mTo3m and 2mTo4m cases that follow reuse
			// the volumes of 1mTo2m (0.84) and 2mTo3m (1.34) while taking z extents of 2 and 3.
			case BlockGeometry.Slope1mTo4mTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("e2a90514-aa7b-4051-b6df-44408ae45b8d")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1f;
				break;
			case BlockGeometry.Slope1mTo4mTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("8537f7e2-230d-4e86-b003-cdb2e64e6345")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1f;
				break;
			case BlockGeometry.Slope1mTo3mTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("38af9dab-2640-4a9b-8749-1317562e7fec")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 0.84f;
				break;
			case BlockGeometry.Slope1mTo3mTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("0cfeebea-d3ae-469e-bba7-df36eb616529")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 0.84f;
				break;
			case BlockGeometry.Slope2mTo4mTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("30a10301-bad2-4b82-8e72-ced79a35ff57")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1.34f;
				break;
			case BlockGeometry.Slope2mTo4mTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("cc42e76f-4afd-4c0c-8d0f-28ee252f1308")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1.34f;
				break;
			// Inverse transitions use the same z rule as the plain transitions, with larger listed
			// volumes: 1mTo2m 1.25, 2mTo3m 1.84, 3mTo4m 2.34, 1mTo4m 3, 1mTo3m 2.17, 2mTo4m 2.67.
			case BlockGeometry.Slope1mTo2mInverseTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("bed9dbbc-ea02-442e-a842-4478a7241398")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 1.25f;
				break;
			case BlockGeometry.Slope1mTo2mInverseTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("8db355e2-67da-41f3-9e27-706460952f49")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 1.25f;
				break;
			case BlockGeometry.Slope2mTo3mInverseTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("90c82f8d-083d-448a-8f0b-1e0c147c5ec9")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1.84f;
				break;
			case BlockGeometry.Slope2mTo3mInverseTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("0b5e303e-08b8-4fe2-8879-efc60ded8ac1")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1.84f;
				break;
			case BlockGeometry.Slope3mTo4mInverseTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("9826ebee-5095-40f6-a8a5-785a8ece016a")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 2.34f;
				break;
			case BlockGeometry.Slope3mTo4mInverseTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("ae3b528c-4f52-4957-a39c-a339230ee616")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 2.34f;
				break;
			case BlockGeometry.Slope1mTo4mInverseTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("ba074f7a-88b3-43d5-a7c2-77c302aeebbb")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 3f;
				break;
			case BlockGeometry.Slope1mTo4mInverseTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("188eb81f-87e7-4d30-abbd-2a390dcc1a75")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 3f;
				break;
			case BlockGeometry.Slope1mTo3mInverseTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("e81c9e3e-430c-4c8c-879d-4b01ca5ea99d")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 2.17f;
				break;
			case BlockGeometry.Slope1mTo3mInverseTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("352dbfa4-a57d-4807-82ed-6cf7622d190e")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 2.17f;
				break;
			case BlockGeometry.Slope2mTo4mInverseTransitionRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("18b4ad44-df5f-49ac-8893-97e865b49d12")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 2.67f;
				break;
			case BlockGeometry.Slope2mTo4mInverseTransitionLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("019a75a4-3d5f-4aea-962e-51d45335ba9d")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 2.67f;
				break;
			// Square backed corners start at 2m; z extent is the length minus one and the volumes
			// are listed values, 0.7 for 2m, 1 for 3m and 1.34 for 4m, the same on each side.
			case BlockGeometry.SquareBacked2mCornerLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("0bd593e6-99bf-4227-ac2a-494f4b8ea426")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 0.7f;
				break;
			case BlockGeometry.SquareBacked2mCornerRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("80f8ccc2-abfb-4f5d-bf5b-bb6300a76979")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 0.7f;
				break;
			case BlockGeometry.SquareBacked3mCornerLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("b7eb2f04-53af-4434-bbd4-62c9fcf5446c")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1f;
				break;
			case BlockGeometry.SquareBacked3mCornerRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("0e2e4706-fd3e-415a-add9-e3c505aaff2d")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1f;
				break;
			case BlockGeometry.SquareBacked4mCornerLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("449d557e-334e-4086-891e-64621064cebf")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1.34f;
				break;
			case BlockGeometry.SquareBacked4mCornerRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("2d2baea3-5947-4219-8310-ad37e0821d08")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 1.34f;
				break;
			// Offset slopes are the exception to the length-minus-one rule: the z extent equals
			// the number in the name, from (0,0,1) for 1m to (0,0,4) for 4m. Volume rises by 0.5
			// per step, from 1 for Offset1m to 2.5 for Offset4m.
			case BlockGeometry.Offset1mSlopeLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("9cf42e3c-1e19-4620-88a3-4e59dcd4959e")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 1f;
				break;
			case BlockGeometry.Offset1mSlopeRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("c7ce44f6-b0f0-42aa-977c-4f979dd9535a")).ComponentId;
				sizePos = new Vector3i(0, 0, 1);
				volume = 1f;
				break;
			case BlockGeometry.Offset2mSlopeLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("9fd2729f-950b-484d-bb30-f05602598d8a")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1.5f;
				break;
			case BlockGeometry.Offset2mSlopeRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("2467396f-4173-4abc-a10f-0838fd5b554e")).ComponentId;
				sizePos = new Vector3i(0, 0, 2);
				volume = 1.5f;
				break;
			case BlockGeometry.Offset3mSlopeLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("b9f0fcd3-09a6-4491-889e-902d70c8a208")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 2f;
				break;
			case BlockGeometry.Offset3mSlopeRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("bd5c4dd5-abbb-424f-ab3f-72f862db9ff8")).ComponentId;
				sizePos = new Vector3i(0, 0, 3);
				volume = 2f;
				break;
			case BlockGeometry.Offset4mSlopeLeft:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("411f35c7-1a84-4fa6-8b02-48d5197b8764")).ComponentId;
				sizePos = new Vector3i(0, 0, 4);
				volume = 2.5f;
				break;
			case BlockGeometry.Offset4mSlopeRight:
				meshReference.Reference = Configured.i.Meshes.Find(new Guid("32eafad5-4648-4bd4-b3f2-a0018ce85047")).ComponentId;
				sizePos = new Vector3i(0, 0, 4);
				volume = 2.5f;
				break;
			// Reached by any geometry with no case above. It throws nothing: it logs the
			// geometry's name with a stack trace and plays the failure sound. The outputs keep
			// their defaults (zero extents, volume 1, empty class name), meshReference keeps
			// whatever it held before the call, and the drag model has already been set.
			default:
				AdvLogger.LogError("Did not find " + geometry + " in " + "ShapePresets", LogOptions.IncludeStackTrace);
				// Plays after the log entry is written, so the log records the failure even if the
				// sound call fails.
				GUISoundManager.GetSingleton().PlayFailure();
				break;
			}
		}
	}
}
