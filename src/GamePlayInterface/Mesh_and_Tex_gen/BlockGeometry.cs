/// <summary>
/// Numbers each block and plate shape as an int: blocks take 0 to 88, plates take 200 to 247, and
/// 89 to 199 are unassigned. Most shapes come in 1m to 4m sizes with consecutive numbers, and
/// paired variants sit at fixed offsets, so a size or variant can be reached by adding to a base
/// value. Every value is explicit, so changing one changes which shape an int cast to this enum
/// names.
/// </summary>
public enum BlockGeometry : int
{
	// Block Types
	Cuboid1m = 0,
	/// <summary>
	/// Within a four-size group the value is the 1m value plus size minus one, e.g. Cuboid3m = 0 +
	/// 2 = 2 and DownSlope3m = 4 + 2 = 6.
	/// </summary>
	Cuboid2m = 1,
	Cuboid3m = 2,
	Cuboid4m = 3,

	DownSlope1m = 4,
	DownSlope2m = 5,
	DownSlope3m = 6,
	DownSlope4m = 7,

	RightSquareCorner1m = 8,
	RightSquareCorner2m = 9,
	RightSquareCorner3m = 10,
	RightSquareCorner4m = 11,

	LeftSquareCorner1m = 12,
	LeftSquareCorner2m = 13,
	LeftSquareCorner3m = 14,
	LeftSquareCorner4m = 15,

	RightTriangleCorner1m = 16,
	RightTriangleCorner2m = 17,
	RightTriangleCorner3m = 18,
	RightTriangleCorner4m = 19,

	LeftTriangleCorner1m = 20,
	LeftTriangleCorner2m = 21,
	LeftTriangleCorner3m = 22,
	LeftTriangleCorner4m = 23,

	RightInvertedTriangleCorner1m = 24,
	RightInvertedTriangleCorner2m = 25,
	RightInvertedTriangleCorner3m = 26,
	RightInvertedTriangleCorner4m = 27,

	LeftInvertedTriangleCorner1m = 28,
	LeftInvertedTriangleCorner2m = 29,
	LeftInvertedTriangleCorner3m = 30,
	LeftInvertedTriangleCorner4m = 31,

    /// <summary>
    /// These two slopes come in 1m alone, breaking the four-sizes-per-shape pattern around them.
    /// </summary>
    LeftFacingDownSlope1m = 32,
    RightFacingDownSlope1m = 33,

    Pole1m = 34,
    Pole2m = 35,
    Pole3m = 36, 
    Pole4m = 37,

	Custom = 38,

	Wedge1m = 39,
	Wedge2m = 40,
	Wedge3m = 41,
	Wedge4m = 42,

	/// <summary>
	/// Front and Back interleave by size: Front is 43 + 2 × (size − 1) and Back is one more, e.g.
	/// Wedge3mFront = 47, Wedge3mBack = 48.
	/// </summary>
	Wedge1mFront = 43,
	Wedge1mBack = 44,
	Wedge2mFront = 45,
	Wedge2mBack = 46,
	Wedge3mFront = 47,
	Wedge3mBack = 48,
	Wedge4mFront = 49,
	Wedge4mBack = 50,

	/// <summary>
	/// Each Left value is its Right value plus one; the pairs run 1→2, 2→3, 3→4, 1→3, 1→4, 2→4.
	/// </summary>
	Slope1mTo2mTransitionRight = 51,
	Slope1mTo2mTransitionLeft = 52,
	Slope2mTo3mTransitionRight = 53,
	Slope2mTo3mTransitionLeft = 54,
	Slope3mTo4mTransitionRight = 55,
	Slope3mTo4mTransitionLeft = 56,
	Slope1mTo3mTransitionRight = 57,
	Slope1mTo3mTransitionLeft = 58,
	Slope1mTo4mTransitionRight = 59,
	Slope1mTo4mTransitionLeft = 60,
	Slope2mTo4mTransitionRight= 61,
	Slope2mTo4mTransitionLeft= 62,

	SquareBacked2mCornerRight = 63,
	SquareBacked2mCornerLeft = 64,
	SquareBacked3mCornerRight = 65,
	SquareBacked3mCornerLeft = 66,
	SquareBacked4mCornerRight = 67,
	SquareBacked4mCornerLeft = 68,

	Offset1mSlopeRight = 69,
	Offset1mSlopeLeft = 70,
	Offset2mSlopeRight = 71,
	Offset2mSlopeLeft = 72,
	Offset3mSlopeRight = 73,
	Offset3mSlopeLeft = 74,
	Offset4mSlopeRight = 75,
	Offset4mSlopeLeft = 76,

	/// <summary>
	/// Inverse pairs run 1→2, 1→3, 1→4, 2→3, 2→4, 3→4, so no fixed offset leads from a forward
	/// transition to its inverse (1→2 is +26, 2→3 is +30).
	/// </summary>
	Slope1mTo2mInverseTransitionRight = 77,
	Slope1mTo2mInverseTransitionLeft = 78,
	Slope1mTo3mInverseTransitionRight = 79,
	Slope1mTo3mInverseTransitionLeft = 80,
	Slope1mTo4mInverseTransitionRight = 81,
	Slope1mTo4mInverseTransitionLeft = 82,
	Slope2mTo3mInverseTransitionRight = 83,
	Slope2mTo3mInverseTransitionLeft = 84,
	Slope2mTo4mInverseTransitionRight = 85,
	Slope2mTo4mInverseTransitionLeft = 86,
	Slope3mTo4mInverseTransitionRight = 87,
	Slope3mTo4mInverseTransitionLeft = 88,


    // Plate Types
    Plate_FlatPlate1m = 200,
    Plate_FlatPlate2m = 201,
    Plate_FlatPlate3m = 202,
    Plate_FlatPlate4m = 203,

    Plate_Slope1m = 204,
    Plate_Slope2m = 205,
    Plate_Slope3m = 206,
    Plate_Slope4m = 207,

    Plate_TriangleCorner1m = 208,
    Plate_TriangleCorner2m = 209,
    Plate_TriangleCorner3m = 210,
    Plate_TriangleCorner4m = 211,

    /// <summary>
    /// Each Mirrored plate value is its plain value plus four, e.g. Plate_TriangleCorner2m 209
    /// becomes 213.
    /// </summary>
    Plate_TriangleCorner1mMirrored = 212,
    Plate_TriangleCorner2mMirrored = 213,
    Plate_TriangleCorner3mMirrored = 214,
    Plate_TriangleCorner4mMirrored = 215,

    Plate_InvertedTriangleCorner1m = 216,
    Plate_InvertedTriangleCorner2m = 217,
    Plate_InvertedTriangleCorner3m = 218,
    Plate_InvertedTriangleCorner4m = 219,

    Plate_InvertedTriangleCorner1mMirrored = 220,
    Plate_InvertedTriangleCorner2mMirrored = 221,
    Plate_InvertedTriangleCorner3mMirrored = 222,
    Plate_InvertedTriangleCorner4mMirrored = 223,

    Plate_FlatTriangle1m = 224,
    Plate_FlatTriangle2m = 225,
    Plate_FlatTriangle3m = 226,
    Plate_FlatTriangle4m = 227,

    Plate_FlatTriangle1mMirrored = 228,
    Plate_FlatTriangle2mMirrored = 229,
    Plate_FlatTriangle3mMirrored = 230,
    Plate_FlatTriangle4mMirrored = 231,

    Plate_SlopedTriangle1m = 232,
    Plate_SlopedTriangle2m = 233,
    Plate_SlopedTriangle3m = 234,
    Plate_SlopedTriangle4m = 235,

    Plate_SlopedTriangle1mMirrored = 236,
    Plate_SlopedTriangle2mMirrored = 237,
    Plate_SlopedTriangle3mMirrored = 238,
    Plate_SlopedTriangle4mMirrored = 239,

    Plate_TwiceSlopedTriangle1m = 240,
    Plate_TwiceSlopedTriangle2m = 241,
    Plate_TwiceSlopedTriangle3m = 242,
    Plate_TwiceSlopedTriangle4m = 243,

    Plate_TwiceSlopedTriangle1mMirrored = 244,
    Plate_TwiceSlopedTriangle2mMirrored = 245,
    Plate_TwiceSlopedTriangle3mMirrored = 246,
    Plate_TwiceSlopedTriangle4mMirrored = 247,
	
    /// <summary>
    /// One above the highest value, 247, so an array of this length can be indexed by every member;
    /// it is not the member count, which is 137.
    /// </summary>
    NumberOfEntries = 248
}
