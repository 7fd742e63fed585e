/*
 * Looks up, for a block geometry, two per-axis factor vectors: one for the negative and one for
 * the positive direction of each local axis. It also returns two integer cell offsets and a flag,
 * all through the one public call GetDragDirections. Most factors come from static fields that are
 * computed once from the single gradient value, so sloped faces get values below 1 while full
 * faces keep 1. Left-handed corner shapes have no stored vectors of their own: the switch builds
 * them from the right-handed pair with RightToLeft, which swaps the x factors between the two
 * vectors. A geometry with no case is logged, plays a failure sound and makes the call return
 * false.
 */
using SeltaVel.Core.Logger;
using SeltaVel.Core.Types;
using SeltaVel.Core.UiSounds;
using UnityEngine;

/// <summary>
/// Holds only static data and static methods, so callers never need an instance; all results come
/// from the switch in GetDragDirections and the fields it reads.
/// </summary>
public class BlockDragModelDictionary
{
	/// <summary>
	/// Base factor for sloped faces (0.4); most fields below derive from it. Static initializers
	/// run in textual order, so this must stay above every field that reads it, or those fields
	/// would see 0. It is not readonly, but changing it at run time only affects the switch cases
	/// that read it directly (the Wedge1m–4m and twice-sloped plate cases); the derived fields keep
	/// their first values.
	/// </summary>
	private static float mGradient = 0.4f;

	//---- Slopes
	private static float slope1m_front_and_top = mGradient;
	/// <summary>
	/// With the side factor at 1, the 1m slope's negative vector is (1, 1, 1) and its positive
	/// vector is (1, 0.4, 0.4). Only the +y and +z directions are reduced.
	/// </summary>
	private static float slope1m_side = 1f;
	private static Vector3 slope1m_down_neg = new Vector3(slope1m_side, 1f, 1f);
	/// <summary>
	/// Reuses one value for both y and z, so the 1m slope's top and front factors are always equal,
	/// unlike the longer slopes below.
	/// </summary>
	private static Vector3 slope1m_down_pos = new Vector3(slope1m_side, slope1m_front_and_top, slope1m_front_and_top);

	/// <summary>
	/// For longer slopes, the top factor grows with length (gradient × n) and the front factor
	/// shrinks (gradient / n). For 2m that gives top 0.8 and front 0.2, so the positive vector is
	/// (1, 0.8, 0.2).
	/// </summary>
	private static float slope2m_top = (mGradient * 2);
	private static float slope2m_front = (mGradient * 0.5f);
	private static float slope2m_side = 1f;
	private static Vector3 slope2m_down_neg = new Vector3(slope2m_side, 1f, 1f);
	private static Vector3 slope2m_down_pos = new Vector3(slope2m_side, slope2m_top, slope2m_front);

	/// <summary>
	/// Mathf.Min caps the top factor at 1. Here 0.4 × 3 = 1.2 becomes 1, and the 4m value 1.6 also
	/// becomes 1, so the 3m and 4m slopes get the same top factor as a full face.
	/// </summary>
	private static float slope3m_top = Mathf.Min(1f, mGradient * 3);
	/// <summary>
	/// Multiplying by 0.33 gives 0.132 for the front factor, so the 3m positive vector is (1, 1,
	/// 0.132). The 3m inverted corner further down divides by 3f instead, which gives 0.1333.
	/// </summary>
	private static float slope3m_front = (mGradient * 0.33f);
	private static float slope3m_side = 1f;
	private static Vector3 slope3m_down_neg = new Vector3(slope3m_side, 1f, 1f);
	private static Vector3 slope3m_down_pos = new Vector3(slope3m_side, slope3m_top, slope3m_front);

	/// <summary>
	/// With top clamped to 1 and front at 0.4 × 0.25 = 0.1, the 4m positive vector is (1, 1, 0.1).
	/// </summary>
	private static float slope4m_top = Mathf.Min(1f, mGradient * 4);
	private static float slope4m_front = (mGradient * 0.25f);
	private static float slope4m_side = 1f;
	private static Vector3 slope4m_down_neg = new Vector3(slope4m_side, 1f, 1f);
	private static Vector3 slope4m_down_pos = new Vector3(slope4m_side, slope4m_top, slope4m_front);

	/// <summary>
	/// Triangle corners scale the gradient by 0.75, so all three sloped faces of the 1m piece get
	/// 0.3.
	/// </summary>
	private static float triangleCornerRight_1m_front = mGradient * 0.75f;
	private static float triangleCornerRight_1m_top = mGradient * 0.75f;
	private static float triangleCornerRight_1m_left = mGradient * 0.75f;
	private static float triangleCornerRight_1m_unslopedSides = 1f;

	/// <summary>
	/// The x factor sits in the negative vector and top and front sit in the positive one, so the
	/// reduced faces are −x, +y and +z. That gives negative (0.3, 1, 1) and positive (1, 0.3, 0.3).
	/// </summary>
	private static Vector3 triangleCorner1m_right_neg = new Vector3(triangleCornerRight_1m_left, triangleCornerRight_1m_unslopedSides, triangleCornerRight_1m_unslopedSides);
	private static Vector3 triangleCorner1m_right_pos = new Vector3(triangleCornerRight_1m_unslopedSides, triangleCornerRight_1m_top, triangleCornerRight_1m_front);

	/// <summary>
	/// Square corners differ from triangle corners only in the top factor, which uses the full
	/// gradient. For 1m that gives negative (0.3, 1, 1) and positive (1, 0.4, 0.3).
	/// </summary>
	private static float squareCornerRight_1m_front = mGradient * 0.75f;
	private static float squareCornerRight_1m_top = mGradient;
	private static float squareCornerRight_1m_left = mGradient * 0.75f;
	private static float squareCornerRight_1m_unslopedSides = 1f;

	private static Vector3 squareCorner1m_right_neg = new Vector3(squareCornerRight_1m_left, squareCornerRight_1m_unslopedSides, squareCornerRight_1m_unslopedSides);
	private static Vector3 squareCorner1m_right_pos = new Vector3(squareCornerRight_1m_unslopedSides, squareCornerRight_1m_top, squareCornerRight_1m_front);

	/// <summary>
	/// Inverted triangle corners use the unscaled gradient on all three sloped faces. For 1m that
	/// gives negative (0.4, 1, 1) and positive (1, 0.4, 0.4).
	/// </summary>
	private static float invertedTriangleCornerRight_1m_front = mGradient;
	private static float invertedTriangleCornerRight_1m_top = mGradient;
	private static float invertedTriangleCornerRight_1m_left = mGradient;
	private static float invertedTriangleCornerRight_1m_unslopedSides = 1f;

	private static Vector3 invertedTriangleCorner1m_right_neg = new Vector3(invertedTriangleCornerRight_1m_left, invertedTriangleCornerRight_1m_unslopedSides, invertedTriangleCornerRight_1m_unslopedSides);
	private static Vector3 invertedTriangleCorner1m_right_pos = new Vector3(invertedTriangleCornerRight_1m_unslopedSides, invertedTriangleCornerRight_1m_top, invertedTriangleCornerRight_1m_front);


	/// <summary>
	/// From 2m on, only the front factor is divided by the length; top and left stay at 0.3. For 2m
	/// the front is 0.3 × 0.5 = 0.15.
	/// </summary>
	private static float triangleCornerRight_2m_front = mGradient * 0.75f * 0.5f;
	private static float triangleCornerRight_2m_top = mGradient * 0.75f;
	private static float triangleCornerRight_2m_left = mGradient * 0.75f;
	private static float triangleCornerRight_2m_unslopedSides = 1f;

	private static Vector3 triangleCorner2m_right_neg = new Vector3(triangleCornerRight_2m_left, triangleCornerRight_2m_unslopedSides, triangleCornerRight_2m_unslopedSides);
	private static Vector3 triangleCorner2m_right_pos = new Vector3(triangleCornerRight_2m_unslopedSides, triangleCornerRight_2m_top, triangleCornerRight_2m_front);

	/// <summary>
	/// 0.3 × 0.33 = 0.099, so the positive vector is (1, 0.3, 0.099).
	/// </summary>
	private static float triangleCornerRight_3m_front = mGradient * 0.75f * 0.33f;
	private static float triangleCornerRight_3m_top = mGradient * 0.75f;
	private static float triangleCornerRight_3m_left = mGradient * 0.75f;
	private static float triangleCornerRight_3m_unslopedSides = 1f;

	private static Vector3 triangleCorner3m_right_neg = new Vector3(triangleCornerRight_3m_left, triangleCornerRight_3m_unslopedSides, triangleCornerRight_3m_unslopedSides);
	private static Vector3 triangleCorner3m_right_pos = new Vector3(triangleCornerRight_3m_unslopedSides, triangleCornerRight_3m_top, triangleCornerRight_3m_front);

	/// <summary>
	/// Front 0.15 and top 0.4, so the 2m square corner's positive vector is (1, 0.4, 0.15).
	/// </summary>
	private static float squareCornerRight_2m_front = mGradient * 0.75f * 0.5f;
	private static float squareCornerRight_2m_top = mGradient;
	private static float squareCornerRight_2m_left = mGradient * 0.75f;
	private static float squareCornerRight_2m_unslopedSides = 1f;

	private static Vector3 squareCorner2m_right_neg = new Vector3(squareCornerRight_2m_left, squareCornerRight_2m_unslopedSides, squareCornerRight_2m_unslopedSides);
	private static Vector3 squareCorner2m_right_pos = new Vector3(squareCornerRight_2m_unslopedSides, squareCornerRight_2m_top, squareCornerRight_2m_front);

	/// <summary>
	/// 0.3 × 0.33 gives a front of 0.099.
	/// </summary>
	private static float squareCornerRight_3m_front = (mGradient * 0.75f) * 0.33f;
	private static float squareCornerRight_3m_top = mGradient;
	private static float squareCornerRight_3m_left = mGradient * 0.75f;
	private static float squareCornerRight_3m_unslopedSides = 1f;

	private static Vector3 squareCorner3m_right_neg = new Vector3(squareCornerRight_3m_left, squareCornerRight_3m_unslopedSides, squareCornerRight_3m_unslopedSides);
	private static Vector3 squareCorner3m_right_pos = new Vector3(squareCornerRight_3m_unslopedSides, squareCornerRight_3m_top, squareCornerRight_3m_front);

	/// <summary>
	/// Only the front is halved to 0.2; left and top stay at 0.4.
	/// </summary>
	private static float invertedTriangleCornerRight_2m_front = (mGradient) * 0.5f;
	private static float invertedTriangleCornerRight_2m_top = mGradient;
	private static float invertedTriangleCornerRight_2m_left = mGradient;
	private static float invertedTriangleCornerRight_2m_unslopedSides = 1f;

	private static Vector3 invertedTriangleCorner2m_right_neg = new Vector3(invertedTriangleCornerRight_2m_left, invertedTriangleCornerRight_2m_unslopedSides, invertedTriangleCornerRight_2m_unslopedSides);
	private static Vector3 invertedTriangleCorner2m_right_pos = new Vector3(invertedTriangleCornerRight_2m_unslopedSides, invertedTriangleCornerRight_2m_top, invertedTriangleCornerRight_2m_front);

	/// <summary>
	/// 0.4 / 3 gives a front of about 0.1333.
	/// </summary>
	private static float invertedTriangleCornerRight_3m_front = (mGradient) / 3f;
	private static float invertedTriangleCornerRight_3m_top = mGradient;
	private static float invertedTriangleCornerRight_3m_left = mGradient;
	private static float invertedTriangleCornerRight_3m_unslopedSides = 1f;

	private static Vector3 invertedTriangleCorner3m_right_neg = new Vector3(invertedTriangleCornerRight_3m_left, invertedTriangleCornerRight_3m_unslopedSides, invertedTriangleCornerRight_3m_unslopedSides);
	private static Vector3 invertedTriangleCorner3m_right_pos = new Vector3(invertedTriangleCornerRight_3m_unslopedSides, invertedTriangleCornerRight_3m_top, invertedTriangleCornerRight_3m_front);

	/// <summary>
	/// 0.3 × 0.25 gives a front of 0.075.
	/// </summary>
	private static float triangleCornerRight_4m_front = (mGradient * 0.75f) * 0.25f;
	private static float triangleCornerRight_4m_top = mGradient * 0.75f;
	private static float triangleCornerRight_4m_left = mGradient * 0.75f;
	private static float triangleCornerRight_4m_unslopedSides = 1f;

	private static Vector3 triangleCorner4m_right_neg = new Vector3(triangleCornerRight_4m_left, triangleCornerRight_4m_unslopedSides, triangleCornerRight_4m_unslopedSides);
	private static Vector3 triangleCorner4m_right_pos = new Vector3(triangleCornerRight_4m_unslopedSides, triangleCornerRight_4m_top, triangleCornerRight_4m_front);

	/// <summary>
	/// Front 0.075 and top 0.4, so the positive vector is (1, 0.4, 0.075).
	/// </summary>
	private static float squareCornerRight_4m_front = (mGradient * 0.75f) * 0.25f;
	private static float squareCornerRight_4m_top = mGradient;
	private static float squareCornerRight_4m_left = mGradient * 0.75f;
	private static float squareCornerRight_4m_unslopedSides = 1f;

	private static Vector3 squareCorner4m_right_neg = new Vector3(squareCornerRight_4m_left, squareCornerRight_4m_unslopedSides, squareCornerRight_4m_unslopedSides);
	private static Vector3 squareCorner4m_right_pos = new Vector3(squareCornerRight_4m_unslopedSides, squareCornerRight_4m_top, squareCornerRight_4m_front);

	/// <summary>
	/// 0.4 × 0.25 gives a front of 0.1, so the positive vector is (1, 0.4, 0.1).
	/// </summary>
	private static float invertedTriangleCornerRight_4m_front = mGradient * 0.25f;
	private static float invertedTriangleCornerRight_4m_top = mGradient;
	private static float invertedTriangleCornerRight_4m_left = mGradient;
	private static float invertedTriangleCornerRight_4m_unslopedSides = 1f;
	private static Vector3 invertedTriangleCorner4m_right_neg = new Vector3(invertedTriangleCornerRight_4m_left, invertedTriangleCornerRight_4m_unslopedSides, invertedTriangleCornerRight_4m_unslopedSides);
	private static Vector3 invertedTriangleCorner4m_right_pos = new Vector3(invertedTriangleCornerRight_4m_unslopedSides, invertedTriangleCornerRight_4m_top, invertedTriangleCornerRight_4m_front);

	/// <summary>
	/// Every Pole case uses these two values for both vectors, as (side, side, end). All pole
	/// lengths therefore get the same factors, (0.4, 0.4, 0.785), on both sides of each axis.
	/// </summary>
	private static float poleEnd = 0.785f;
	private static float poleSide = 0.4f;

	/// <summary>
	/// Fills every out value, then overwrites them from the case that matches the geometry. It
	/// returns true when a case exists and false otherwise. On the false path the outputs keep the
	/// neutral values set at the top, so callers should check the return value before using them.
	/// </summary>
	public static bool GetDragDirections(BlockGeometry geometry, out Vector3 neg, out Vector3 pos, out bool dragStop, out Vector3i clearancePosition1, out Vector3i clearancePosition2)
	{
		// These starting values are also the final result for the cuboid cases and for the default
		// path: factors of 1 on all axes in both directions.
		neg = Vector3.one;
		pos = Vector3.one;
		// No case assigns this again, so it comes back true on every path, including the false
		// return.
		dragStop = true;

		// A zero offset is what poles, flat plates and cuboids return. The sloped-triangle plates
		// return zero for the second offset only, because they set just the first.
		clearancePosition1 = Vector3i.zero;
		clearancePosition2 = Vector3i.zero;

		switch (geometry)
		{
			// The cuboid cases only break, so they keep the all-ones factors and zero offsets.
			// They must stay listed: without them these values would fall into default and return
			// false.
			case BlockGeometry.Cuboid1m:
				break;
			case BlockGeometry.Cuboid2m:
				break;
			case BlockGeometry.Cuboid3m:
				break;
			case BlockGeometry.Cuboid4m:
				break;
			// For the plain slopes, the first offset is one cell up and the second is forward by
			// the slope length: forward × 2, × 3 and × 4 for the longer pieces. Each case reads
			// its own precomputed field pair.
			case BlockGeometry.DownSlope1m:
				neg = slope1m_down_neg;
				pos = slope1m_down_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward;
				break;
			case BlockGeometry.DownSlope2m:
				neg = slope2m_down_neg;
				pos = slope2m_down_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward * 2;
				break;
			case BlockGeometry.DownSlope3m:
				neg = slope3m_down_neg;
				pos = slope3m_down_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward * 3;
				break;
			case BlockGeometry.DownSlope4m:
				neg = slope4m_down_neg;
				pos = slope4m_down_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward * 4;
				break;

			// Right-handed corners use their stored pair directly, with the second offset to the
			// left.
			case BlockGeometry.RightSquareCorner1m:
				neg = squareCorner1m_right_neg;
				pos = squareCorner1m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			// A left corner is built by calling RightToLeft twice on the right pair: −1 returns
			// the negative vector and 1 the positive one. For 1m that gives negative (1, 1, 1) and
			// positive (0.3, 0.4, 0.3), and the second offset switches to the right.
			case BlockGeometry.LeftSquareCorner1m:
				neg = RightToLeft(squareCorner1m_right_neg, squareCorner1m_right_pos, -1);
				pos = RightToLeft(squareCorner1m_right_neg, squareCorner1m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightSquareCorner2m:
				neg = squareCorner2m_right_neg;
				pos = squareCorner2m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftSquareCorner2m:
				neg = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, -1);
				pos = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightSquareCorner3m:
				neg = squareCorner3m_right_neg;
				pos = squareCorner3m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftSquareCorner3m:
				neg = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, -1);
				pos = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightSquareCorner4m:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftSquareCorner4m:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// Same right/left pattern as the square corners. For the 1m left triangle corner, the
			// swap turns (0.3, 1, 1)/(1, 0.3, 0.3) into negative (1, 1, 1) and positive (0.3, 0.3,
			// 0.3).
			case BlockGeometry.RightTriangleCorner1m:
				neg = triangleCorner1m_right_neg;
				pos = triangleCorner1m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftTriangleCorner1m:
				neg = RightToLeft(triangleCorner1m_right_neg, triangleCorner1m_right_pos, -1);
				pos = RightToLeft(triangleCorner1m_right_neg, triangleCorner1m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightTriangleCorner2m:
				neg = triangleCorner2m_right_neg;
				pos = triangleCorner2m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftTriangleCorner2m:
				neg = RightToLeft(triangleCorner2m_right_neg, triangleCorner2m_right_pos, -1);
				pos = RightToLeft(triangleCorner2m_right_neg, triangleCorner2m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightTriangleCorner3m:
				neg = triangleCorner3m_right_neg;
				pos = triangleCorner3m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftTriangleCorner3m:
				neg = RightToLeft(triangleCorner3m_right_neg, triangleCorner3m_right_pos, -1);
				pos = RightToLeft(triangleCorner3m_right_neg, triangleCorner3m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightTriangleCorner4m:
				neg = triangleCorner4m_right_neg;
				pos = triangleCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftTriangleCorner4m:
				neg = RightToLeft(triangleCorner4m_right_neg, triangleCorner4m_right_pos, -1);
				pos = RightToLeft(triangleCorner4m_right_neg, triangleCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// For the 1m left inverted corner, the swap gives negative (1, 1, 1) and positive
			// (0.4, 0.4, 0.4).
			case BlockGeometry.RightInvertedTriangleCorner1m:
				neg = invertedTriangleCorner1m_right_neg;
				pos = invertedTriangleCorner1m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner1m:
				neg = RightToLeft(invertedTriangleCorner1m_right_neg, invertedTriangleCorner1m_right_pos, -1);
				pos = RightToLeft(invertedTriangleCorner1m_right_neg, invertedTriangleCorner1m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightInvertedTriangleCorner2m:
				neg = invertedTriangleCorner2m_right_neg;
				pos = invertedTriangleCorner2m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner2m:
				neg = RightToLeft(invertedTriangleCorner2m_right_neg, invertedTriangleCorner2m_right_pos, -1);
				pos = RightToLeft(invertedTriangleCorner2m_right_neg, invertedTriangleCorner2m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightInvertedTriangleCorner3m:
				neg = invertedTriangleCorner3m_right_neg;
				pos = invertedTriangleCorner3m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner3m:
				neg = RightToLeft(invertedTriangleCorner3m_right_neg, invertedTriangleCorner3m_right_pos, -1);
				pos = RightToLeft(invertedTriangleCorner3m_right_neg, invertedTriangleCorner3m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.RightInvertedTriangleCorner4m:
				neg = invertedTriangleCorner4m_right_neg;
				pos = invertedTriangleCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.LeftInvertedTriangleCorner4m:
				neg = RightToLeft(invertedTriangleCorner4m_right_neg, invertedTriangleCorner4m_right_pos, -1);
				pos = RightToLeft(invertedTriangleCorner4m_right_neg, invertedTriangleCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// Built inline instead of from a field pair: negative (0.4, 1, 1) and positive (1,
			// 0.4, 1). The reduced faces are −x and +y, and z keeps 1 in both directions.
			case BlockGeometry.LeftFacingDownSlope1m:
				neg = new Vector3(slope1m_front_and_top, 1f, 1f);
				pos = new Vector3(1f, slope1m_front_and_top, 1f);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			// These values equal what RightToLeft would produce from the left-facing pair above:
			// swapping x gives (1, 1, 1) and (0.4, 0.4, 1). Changing one of the two cases without
			// the other breaks that symmetry.
			case BlockGeometry.RightFacingDownSlope1m:
				neg = new Vector3(1f, 1f, 1f);
				pos = new Vector3(slope1m_front_and_top, slope1m_front_and_top, 1f);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// Wedges reduce x in both directions, clamped to 1, and reduce only +z, to gradient /
			// (2n). Here x is 0.8 and the +z factor is 0.2. The offsets go right and left, with no
			// upward cell.
			case BlockGeometry.Wedge1m:
				neg = new Vector3(Mathf.Min(1, mGradient * 2), 1f, 1f);
				pos = new Vector3(Mathf.Min(1, mGradient * 2), 1f, mGradient / 2);
				clearancePosition1 = Vector3i.right;
				clearancePosition2 = Vector3i.left;
				break;
			// From 2m on, 0.4 × 4 = 1.6 clamps to 1, so the negative vector is all ones. The +z
			// factors for 2m, 3m and 4m are 0.1, about 0.0667 and 0.05.
			case BlockGeometry.Wedge2m:
				neg = new Vector3(Mathf.Min(1, mGradient * 4), 1f, 1f);
				pos = new Vector3(Mathf.Min(1, mGradient * 4), 1f, mGradient / 4);
				clearancePosition1 = Vector3i.right;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.Wedge3m:
				neg = new Vector3(Mathf.Min(1, mGradient * 6), 1f, 1f);
				pos = new Vector3(Mathf.Min(1, mGradient * 6), 1f, mGradient / 6);
				clearancePosition1 = Vector3i.right;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.Wedge4m:
				neg = new Vector3(Mathf.Min(1, mGradient * 8), 1f, 1f);
				pos = new Vector3(Mathf.Min(1, mGradient * 8), 1f, mGradient / 8);
				clearancePosition1 = Vector3i.right;
				clearancePosition2 = Vector3i.left;
				break;
			// The back and front wedge pieces use literal numbers rather than the gradient, so
			// changing mGradient leaves them as they are. Across the back pieces, the +z factor
			// falls by 0.1 per size, from 0.8 down to 0.5.
			case BlockGeometry.Wedge1mBack:
				neg = new Vector3(0.85f, 1f, 1f);
				pos = new Vector3(0.85f, 0.85f, 0.8f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;
			// The front pieces use smaller factors throughout. Their +z values run 0.1, 0.05,
			// 0.035 and 0.02 for 1m to 4m. Both offsets match the back pieces.
			case BlockGeometry.Wedge1mFront:
				neg = new Vector3(0.3f, 0.6f, 0.6f);
				pos = new Vector3(0.3f, 0.2f, 0.1f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;

			case BlockGeometry.Wedge2mBack:
				neg = new Vector3(0.85f, 1f, 1f);
				pos = new Vector3(0.85f, 0.85f, 0.7f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;
			case BlockGeometry.Wedge2mFront:
				neg = new Vector3(0.3f, 0.6f, 0.6f);
				pos = new Vector3(0.3f, 0.2f, 0.05f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;

			case BlockGeometry.Wedge3mBack:
				neg = new Vector3(0.85f, 1f, 1f);
				pos = new Vector3(0.85f, 0.85f, 0.6f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;
			case BlockGeometry.Wedge3mFront:
				neg = new Vector3(0.3f, 0.6f, 0.6f);
				pos = new Vector3(0.3f, 0.2f, 0.035f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;

			case BlockGeometry.Wedge4mBack:
				neg = new Vector3(0.85f, 1f, 1f);
				pos = new Vector3(0.85f, 0.85f, 0.5f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;
			case BlockGeometry.Wedge4mFront:
				neg = new Vector3(0.3f, 0.6f, 0.6f);
				pos = new Vector3(0.3f, 0.2f, 0.02f);
				clearancePosition1 = new Vector3i(1, 1, 0);
				clearancePosition2 = new Vector3i(-1, 0, 0);
				break;

			// Poles set no offsets, so both stay zero, and the factors are the same for neg and
			// pos.
			case BlockGeometry.Pole1m:
				neg = new Vector3(poleSide, poleSide, poleEnd);
				pos = new Vector3(poleSide, poleSide, poleEnd);
				break;
			case BlockGeometry.Pole2m:
				neg = new Vector3(poleSide, poleSide, poleEnd);
				pos = new Vector3(poleSide, poleSide, poleEnd);
				break;
			case BlockGeometry.Pole3m:
				neg = new Vector3(poleSide, poleSide, poleEnd);
				pos = new Vector3(poleSide, poleSide, poleEnd);
				break;
			case BlockGeometry.Pole4m:
				neg = new Vector3(poleSide, poleSide, poleEnd);
				pos = new Vector3(poleSide, poleSide, poleEnd);
				break;

			// Flat plates zero the x and z factors and keep y at 1 on both sides, and leave the
			// offsets at zero. All four lengths give the same result.
			case BlockGeometry.Plate_FlatPlate1m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatPlate2m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatPlate3m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatPlate4m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;

			// Sloped plates zero x and copy the slope's positive-side y and z into both vectors,
			// so both directions of each axis match. For 1m that is (0, 0.4, 0.4); for 3m it is
			// (0, 1, 0.132).
			case BlockGeometry.Plate_Slope1m:
				neg = new Vector3(0, slope1m_front_and_top, slope1m_front_and_top);
				pos = new Vector3(0, slope1m_front_and_top, slope1m_front_and_top);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward;
				break;
			case BlockGeometry.Plate_Slope2m:
				neg = new Vector3(0, slope2m_top, slope2m_front);
				pos = new Vector3(0, slope2m_top, slope2m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward * 2;
				break;
			case BlockGeometry.Plate_Slope3m:
				neg = new Vector3(0, slope3m_top, slope3m_front);
				pos = new Vector3(0, slope3m_top, slope3m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward * 3;
				break;
			case BlockGeometry.Plate_Slope4m:
				neg = new Vector3(0, slope4m_top, slope4m_front);
				pos = new Vector3(0, slope4m_top, slope4m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.forward * 4;
				break;

			// Unlike the other plates, the triangle-corner plates keep a non-zero x. They put the
			// right corner's three sloped values into both vectors, which is (0.3, 0.3, 0.3) for
			// 1m.
			case BlockGeometry.Plate_TriangleCorner1m:
				neg = new Vector3(triangleCornerRight_1m_left, triangleCornerRight_1m_top, triangleCornerRight_1m_front);
				pos = new Vector3(triangleCornerRight_1m_left, triangleCornerRight_1m_top, triangleCornerRight_1m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// The only change across sizes is the front factor: 0.15 here, 0.099 for 3m and 0.075
			// for 4m.
			case BlockGeometry.Plate_TriangleCorner2m:
				neg = new Vector3(triangleCornerRight_2m_left, triangleCornerRight_2m_top, triangleCornerRight_2m_front);
				pos = new Vector3(triangleCornerRight_2m_left, triangleCornerRight_2m_top, triangleCornerRight_2m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_TriangleCorner3m:
				neg = new Vector3(triangleCornerRight_3m_left, triangleCornerRight_3m_top, triangleCornerRight_3m_front);
				pos = new Vector3(triangleCornerRight_3m_left, triangleCornerRight_3m_top, triangleCornerRight_3m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_TriangleCorner4m:
				neg = new Vector3(triangleCornerRight_4m_left, triangleCornerRight_4m_top, triangleCornerRight_4m_front);
				pos = new Vector3(triangleCornerRight_4m_left, triangleCornerRight_4m_top, triangleCornerRight_4m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// The mirrored triangle plates return the same factors as the unmirrored ones; only
			// the second offset switches from right to left.
			case BlockGeometry.Plate_TriangleCorner1mMirrored:
				neg = new Vector3(triangleCornerRight_1m_left, triangleCornerRight_1m_top, triangleCornerRight_1m_front);
				pos = new Vector3(triangleCornerRight_1m_left, triangleCornerRight_1m_top, triangleCornerRight_1m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;

			case BlockGeometry.Plate_TriangleCorner2mMirrored:
				neg = new Vector3(triangleCornerRight_2m_left, triangleCornerRight_2m_top, triangleCornerRight_2m_front);
				pos = new Vector3(triangleCornerRight_2m_left, triangleCornerRight_2m_top, triangleCornerRight_2m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;

			case BlockGeometry.Plate_TriangleCorner3mMirrored:
				neg = new Vector3(triangleCornerRight_3m_left, triangleCornerRight_3m_top, triangleCornerRight_3m_front);
				pos = new Vector3(triangleCornerRight_3m_left, triangleCornerRight_3m_top, triangleCornerRight_3m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;

			case BlockGeometry.Plate_TriangleCorner4mMirrored:
				neg = new Vector3(triangleCornerRight_4m_left, triangleCornerRight_4m_top, triangleCornerRight_4m_front);
				pos = new Vector3(triangleCornerRight_4m_left, triangleCornerRight_4m_top, triangleCornerRight_4m_front);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;

			// The left field is used for both x and y, and z is 1. The left field equals the
			// gradient at every size, so all four sizes yield (0.4, 0.4, 1).
			case BlockGeometry.Plate_InvertedTriangleCorner1m:
				neg = new Vector3(invertedTriangleCornerRight_1m_left, invertedTriangleCornerRight_1m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_1m_left, invertedTriangleCornerRight_1m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_InvertedTriangleCorner2m:
				neg = new Vector3(invertedTriangleCornerRight_2m_left, invertedTriangleCornerRight_2m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_2m_left, invertedTriangleCornerRight_2m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_InvertedTriangleCorner3m:
				neg = new Vector3(invertedTriangleCornerRight_3m_left, invertedTriangleCornerRight_3m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_3m_left, invertedTriangleCornerRight_3m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_InvertedTriangleCorner4m:
				neg = new Vector3(invertedTriangleCornerRight_4m_left, invertedTriangleCornerRight_4m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_4m_left, invertedTriangleCornerRight_4m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// These mirrored cases produce exactly the same outputs as the unmirrored
			// inverted-corner plates above, second offset included.
			case BlockGeometry.Plate_InvertedTriangleCorner1mMirrored:
				neg = new Vector3(invertedTriangleCornerRight_1m_left, invertedTriangleCornerRight_1m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_1m_left, invertedTriangleCornerRight_1m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_InvertedTriangleCorner2mMirrored:
				neg = new Vector3(invertedTriangleCornerRight_2m_left, invertedTriangleCornerRight_2m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_2m_left, invertedTriangleCornerRight_2m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_InvertedTriangleCorner3mMirrored:
				neg = new Vector3(invertedTriangleCornerRight_3m_left, invertedTriangleCornerRight_3m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_3m_left, invertedTriangleCornerRight_3m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_InvertedTriangleCorner4mMirrored:
				neg = new Vector3(invertedTriangleCornerRight_4m_left, invertedTriangleCornerRight_4m_left, 1);
				pos = new Vector3(invertedTriangleCornerRight_4m_left, invertedTriangleCornerRight_4m_left, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// The flat triangle plates, mirrored or not, repeat the flat-plate result (0, 1, 0)
			// with no offsets.
			case BlockGeometry.Plate_FlatTriangle1m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatTriangle2m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatTriangle3m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatTriangle4m:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;

			case BlockGeometry.Plate_FlatTriangle1mMirrored:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatTriangle2mMirrored:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatTriangle3mMirrored:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;
			case BlockGeometry.Plate_FlatTriangle4mMirrored:
				neg = new Vector3(0, 1f, 0);
				pos = new Vector3(0, 1f, 0);
				break;

			// Uses the square corner's top and front with x at zero: (0, 0.4, 0.3) for 1m, then
			// front 0.15, 0.099 and 0.075 for the longer sizes. Only the upward offset is set.
			case BlockGeometry.Plate_SlopedTriangle1m:
				neg = new Vector3(0, squareCornerRight_1m_top, squareCornerRight_1m_front);
				pos = new Vector3(0, squareCornerRight_1m_top, squareCornerRight_1m_front);
				clearancePosition1 = Vector3i.up;
				break;
			case BlockGeometry.Plate_SlopedTriangle2m:
				neg = new Vector3(0, squareCornerRight_2m_top, squareCornerRight_2m_front);
				pos = new Vector3(0, squareCornerRight_2m_top, squareCornerRight_2m_front);
				clearancePosition1 = Vector3i.up;
				break;
			case BlockGeometry.Plate_SlopedTriangle3m:
				neg = new Vector3(0, squareCornerRight_3m_top, squareCornerRight_3m_front);
				pos = new Vector3(0, squareCornerRight_3m_top, squareCornerRight_3m_front);
				clearancePosition1 = Vector3i.up;
				break;
			case BlockGeometry.Plate_SlopedTriangle4m:
				neg = new Vector3(0, squareCornerRight_4m_top, squareCornerRight_4m_front);
				pos = new Vector3(0, squareCornerRight_4m_top, squareCornerRight_4m_front);
				clearancePosition1 = Vector3i.up;
				break;

			// Same outputs as the unmirrored sloped-triangle plates.
			case BlockGeometry.Plate_SlopedTriangle1mMirrored:
				neg = new Vector3(0, squareCornerRight_1m_top, squareCornerRight_1m_front);
				pos = new Vector3(0, squareCornerRight_1m_top, squareCornerRight_1m_front);
				clearancePosition1 = Vector3i.up;
				break;
			case BlockGeometry.Plate_SlopedTriangle2mMirrored:
				neg = new Vector3(0, squareCornerRight_2m_top, squareCornerRight_2m_front);
				pos = new Vector3(0, squareCornerRight_2m_top, squareCornerRight_2m_front);
				clearancePosition1 = Vector3i.up;
				break;
			case BlockGeometry.Plate_SlopedTriangle3mMirrored:
				neg = new Vector3(0, squareCornerRight_3m_top, squareCornerRight_3m_front);
				pos = new Vector3(0, squareCornerRight_3m_top, squareCornerRight_3m_front);
				clearancePosition1 = Vector3i.up;
				break;
			case BlockGeometry.Plate_SlopedTriangle4mMirrored:
				neg = new Vector3(0, squareCornerRight_4m_top, squareCornerRight_4m_front);
				pos = new Vector3(0, squareCornerRight_4m_top, squareCornerRight_4m_front);
				clearancePosition1 = Vector3i.up;
				break;

			// Reads mGradient directly, so every size and both mirror forms give (0.4, 0.4, 0)
			// with offsets up and right.
			case BlockGeometry.Plate_TwiceSlopedTriangle1m:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle2m:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle3m:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle4m:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			case BlockGeometry.Plate_TwiceSlopedTriangle1mMirrored:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle2mMirrored:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle3mMirrored:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.Plate_TwiceSlopedTriangle4mMirrored:
				neg = new Vector3(mGradient, mGradient, 0);
				pos = new Vector3(mGradient, mGradient, 0);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// Slope transitions reuse the square-corner pair of the longer length. Right-handed
			// pieces use it as stored, and left-handed pieces swap x with RightToLeft. Both
			// offsets are up and (0, 0, n), where n is the longer length.
			case BlockGeometry.Slope1mTo2mTransitionRight:
				neg = squareCorner2m_right_neg;
				pos = squareCorner2m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 2);
				break;
			case BlockGeometry.Slope1mTo2mTransitionLeft:
				neg = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, -1);
				pos = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 2);
				break;
			case BlockGeometry.Slope2mTo3mTransitionRight:
				neg = squareCorner3m_right_neg;
				pos = squareCorner3m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;
			case BlockGeometry.Slope2mTo3mTransitionLeft:
				neg = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, -1);
				pos = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;
			case BlockGeometry.Slope3mTo4mTransitionRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope3mTo4mTransitionLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			// Transitions that start at 1m or 2m follow the same rule, using the 3m or 4m
			// square-corner factors and an offset of (0, 0, 3) or (0, 0, 4).
			case BlockGeometry.Slope1mTo3mTransitionRight:
				neg = squareCorner3m_right_neg;
				pos = squareCorner3m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;
			case BlockGeometry.Slope1mTo3mTransitionLeft:
				neg = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, -1);
				pos = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;
			case BlockGeometry.Slope1mTo4mTransitionRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope1mTo4mTransitionLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope2mTo4mTransitionRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope2mTo4mTransitionLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;

			// Inverse transitions keep the transition factors but move the first offset forward:
			// (0, 1, k). In the listed cases k is the longer length minus the shorter one: 1 for
			// 1→2, 2→3 and 3→4; 2 for 1→3 and 2→4; 3 for 1→4.
			case BlockGeometry.Slope1mTo2mInverseTransitionRight:
				neg = squareCorner2m_right_neg;
				pos = squareCorner2m_right_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = new Vector3i(0, 0, 2);
				break;
			case BlockGeometry.Slope1mTo2mInverseTransitionLeft:
				neg = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, -1);
				pos = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, 1);
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = new Vector3i(0, 0, 2);
				break;

			case BlockGeometry.Slope2mTo3mInverseTransitionRight:
				neg = squareCorner3m_right_neg;
				pos = squareCorner3m_right_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;
			case BlockGeometry.Slope2mTo3mInverseTransitionLeft:
				neg = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, -1);
				pos = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, 1);
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;

			case BlockGeometry.Slope3mTo4mInverseTransitionRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope3mTo4mInverseTransitionLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;

			case BlockGeometry.Slope1mTo3mInverseTransitionRight:
				neg = squareCorner3m_right_neg;
				pos = squareCorner3m_right_pos;
				clearancePosition1 = new Vector3i(0, 1, 2);
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;
			case BlockGeometry.Slope1mTo3mInverseTransitionLeft:
				neg = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, -1);
				pos = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, 1);
				clearancePosition1 = new Vector3i(0, 1, 2);
				clearancePosition2 = new Vector3i(0, 0, 3);
				break;

			case BlockGeometry.Slope1mTo4mInverseTransitionRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = new Vector3i(0, 1, 3);
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope1mTo4mInverseTransitionLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = new Vector3i(0, 1, 3);
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;

			case BlockGeometry.Slope2mTo4mInverseTransitionRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = new Vector3i(0, 1, 2);
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;
			case BlockGeometry.Slope2mTo4mInverseTransitionLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = new Vector3i(0, 1, 2);
				clearancePosition2 = new Vector3i(0, 0, 4);
				break;

			// Square-backed corners return the same factors and offsets as the square corners of
			// the same length.
			case BlockGeometry.SquareBacked2mCornerRight:
				neg = squareCorner2m_right_neg;
				pos = squareCorner2m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.SquareBacked2mCornerLeft:
				neg = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, -1);
				pos = RightToLeft(squareCorner2m_right_neg, squareCorner2m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.SquareBacked3mCornerRight:
				neg = squareCorner3m_right_neg;
				pos = squareCorner3m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.SquareBacked3mCornerLeft:
				neg = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, -1);
				pos = RightToLeft(squareCorner3m_right_neg, squareCorner3m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;
			case BlockGeometry.SquareBacked4mCornerRight:
				neg = squareCorner4m_right_neg;
				pos = squareCorner4m_right_pos;
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.left;
				break;
			case BlockGeometry.SquareBacked4mCornerLeft:
				neg = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, -1);
				pos = RightToLeft(squareCorner4m_right_neg, squareCorner4m_right_pos, 1);
				clearancePosition1 = Vector3i.up;
				clearancePosition2 = Vector3i.right;
				break;

			// An offset slope of length N uses the (N+1)m slope factors, an upward offset shifted
			// one cell forward, and a far offset of forward × (N+1). Left and right forms give
			// identical outputs.
			case BlockGeometry.Offset1mSlopeLeft:
				neg = slope2m_down_neg;
				pos = slope2m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 2;
				break;
			case BlockGeometry.Offset1mSlopeRight:
				neg = slope2m_down_neg;
				pos = slope2m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 2;
				break;
			case BlockGeometry.Offset2mSlopeLeft:
				neg = slope3m_down_neg;
				pos = slope3m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 3;
				break;
			case BlockGeometry.Offset2mSlopeRight:
				neg = slope3m_down_neg;
				pos = slope3m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 3;
				break;
			case BlockGeometry.Offset3mSlopeLeft:
				neg = slope4m_down_neg;
				pos = slope4m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 4;
				break;
			case BlockGeometry.Offset3mSlopeRight:
				neg = slope4m_down_neg;
				pos = slope4m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 4;
				break;
			// The 4m offset slopes reuse the 4m slope factors, since no 5m factor fields exist,
			// but their far offset reaches forward × 5.
			case BlockGeometry.Offset4mSlopeLeft:
				neg = slope4m_down_neg;
				pos = slope4m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 5;
				break;
			case BlockGeometry.Offset4mSlopeRight:
				neg = slope4m_down_neg;
				pos = slope4m_down_pos;
				clearancePosition1 = new Vector3i(0, 1, 1);
				clearancePosition2 = Vector3i.forward * 5;
				break;

			// Reached by any geometry value without a case. The outputs keep their neutral
			// starting values.
			default:
				// Concatenating the enum value puts its name into the log text; the log call asks
				// for no stack trace.
				AdvLogger.LogError("Did not find drag presets for " + geometry, LogOptions.NoStackTrace);
				// Gives audible feedback through the shared GUI sound singleton in addition to the
				// log entry.
				GUISoundManager.GetSingleton().PlayFailure();
				return false;
		}
		// Only cases that break out of the switch reach this line.
		return true;
	}

	/// <summary>
	/// Swaps the y factors between the negative and positive vectors and leaves x and z alone. Both
	/// results are computed, but only one is returned, so a caller needs two calls to get the pair.
	/// Example: (1, 1, 1) and (1, 0.4, 0.4) become (1, 0.4, 1) and (1, 1, 0.4).
	/// </summary>
	private static Vector3 DownToUp(Vector3 vInNeg, Vector3 vInPos, float returnRequested)
	{
		Vector3 vOutNeg = vInNeg;
		Vector3 vOutPos = vInPos;

		vOutNeg.y = vInPos.y;
		vOutPos.y = vInNeg.y;

		// Compared exactly against −1, so only that value returns the negative vector; 1 or any
		// other value returns the positive one.
		if (returnRequested == -1f)
		{
			return vOutNeg;
		}
		return vOutPos;
	}

	/// <summary>
	/// Moves the x and y factors so that the reduced y factor ends up on x. The negative result is
	/// (inNeg.y, inPos.x, inNeg.z) and the positive result is (inPos.y, inNeg.x, inPos.z). With the
	/// 1m slope pair, that gives negative (1, 1, 1) and positive (0.4, 1, 0.4).
	/// </summary>
	private static Vector3 DownToRight(Vector3 vInNeg, Vector3 vInPos, float returnRequested)
	{
		Vector3 vOutNeg = vInNeg;
		Vector3 vOutPos = vInPos;

		// Every assignment reads only from the input parameters, and Vector3 is a struct copied
		// into the locals, so these four lines can run in any order.
		vOutPos.x = vInPos.y;
		vOutNeg.y = vInPos.x;

		vOutNeg.x = vInNeg.y;
		vOutPos.y = vInNeg.x;

		if (returnRequested == -1f)
		{
			return vOutNeg;
		}
		return vOutPos;
	}

	/// <summary>
	/// The mirror of DownToRight: the negative result is (inPos.y, inNeg.x, inNeg.z) and the
	/// positive result is (inNeg.y, inPos.x, inPos.z). With the 1m slope pair, that gives negative
	/// (0.4, 1, 1) and positive (1, 1, 0.4), so the reduced face moves to −x.
	/// </summary>
	private static Vector3 DownToLeft(Vector3 vInNeg, Vector3 vInPos, float returnRequested)
	{
		Vector3 vOutNeg = vInNeg;
		Vector3 vOutPos = vInPos;

		vOutNeg.x = vInPos.y;
		vOutPos.y = vInPos.x;

		vOutPos.x = vInNeg.y;
		vOutNeg.y = vInNeg.x;

		if (returnRequested == -1f)
		{
			return vOutNeg;
		}
		return vOutPos;
	}

	/// <summary>
	/// Exchanges only the x factors of the two vectors; y and z stay with their own vector. The
	/// switch uses it for the left-handed corner, transition and square-backed pieces. For the 1m
	/// square corner, (0.3, 1, 1) and (1, 0.4, 0.3) become (1, 1, 1) and (0.3, 0.4, 0.3).
	/// </summary>
	private static Vector3 RightToLeft(Vector3 vInNeg, Vector3 vInPos, float returnRequested)
	{
		Vector3 vOutNeg = vInNeg;
		Vector3 vOutPos = vInPos;

		// Both lines read the untouched parameters rather than the locals being written, so the
		// swap works regardless of order.
		vOutNeg.x = vInPos.x;
		vOutPos.x = vInNeg.x;

		// Exactly −1 selects the negative vector; the switch passes 1 to get the positive one.
		if (returnRequested == -1f)
		{
			return vOutNeg;
		}
		return vOutPos;
	}
}
