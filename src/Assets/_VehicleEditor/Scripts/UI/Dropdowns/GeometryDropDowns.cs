/*
 * Builds the block-geometry picker for the vehicle editor, where each menu entry pairs a display
 * name and a tooltip with one BlockGeometry value. The static CreateGeometryList method keeps no
 * state: it constructs a fresh DropDownMenuAlt typed to BlockGeometry, passes it the complete item
 * array in a single SetItems call, and returns it. Because nothing is cached, every caller gets
 * its own independent menu instance. What happens when an entry is chosen is handled wherever
 * ObjectForAction is read from the menu, not here.
 */
using UnityEngine;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Modding;


/// <summary>
/// Creation class for our geometry dropdowns.
/// </summary>
public static class GeometryDropDowns
{
    /// <summary>
    /// Constructor and setup for our geometry list.
    /// </summary>
    public static DropDownMenuAlt<BlockGeometry> CreateGeometryList()
    {
        // A new menu is created on every call, so menus from separate calls never share items or
        // selection state. TextAnchor.MiddleCenter is Unity's centred alignment value, given to
        // the constructor as the menu's anchor. Keeping the element type as BlockGeometry makes
        // each item's ObjectForAction a BlockGeometry, which is the value a selection hands back.
        DropDownMenuAlt<BlockGeometry> theList = new DropDownMenuAlt<BlockGeometry>(TextAnchor.MiddleCenter);


        // Every entry has the same three fields: the visible Name, a hover ToolTip, and the
        // BlockGeometry value that ObjectForAction carries. Entries are grouped by family:
        // cuboids, down slopes, corners, wedges, poles, plates, transitions, offsets, inverse
        // transitions and square-backed corners, with Custom placed last. Only Name tells entries
        // apart, because several tooltips repeat. For example, all four Pole entries share one
        // tooltip, and each Mirrored plate reuses the tooltip of its unmirrored twin. Left/Right
        // pairs are not ordered consistently: the corner pairs list Left first, while the
        // inverse-transition pairs list Right first. In the offset entries, the number in the name
        // is the length of slope being offset, not the block's own length. For example, "4m offset
        // left" maps to Offset4mSlopeLeft, and its tooltip describes a 5m slope. To add a
        // geometry, add one item here with its BlockGeometry member, keeping Custom at the end.
        theList.SetItems(new DropDownMenuAltItem<BlockGeometry>[] {
            new DropDownMenuAltItem<BlockGeometry> { Name = "Single block", ToolTip = "Just a 1x1x1 block", ObjectForAction = BlockGeometry.Cuboid1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m beam", ToolTip = "2m beam block", ObjectForAction = BlockGeometry.Cuboid2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "3m beam", ToolTip = "Just a 3m block", ObjectForAction = BlockGeometry.Cuboid3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "4m beam", ToolTip = "Just a 4m block", ObjectForAction = BlockGeometry.Cuboid4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Down Slope 1m", ToolTip = "A 1m long slope tapering downwads as it moves forwards.", ObjectForAction = BlockGeometry.DownSlope1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Down Slope 2m", ToolTip = "A 2m long slope tapering downwads as it moves forwards.", ObjectForAction = BlockGeometry.DownSlope2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Down Slope 3m", ToolTip = "A 3m long slope tapering towards downwards as it moves forwards.", ObjectForAction = BlockGeometry.DownSlope3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Down Slope 4m", ToolTip = "A 4m long slope tapering downwads as it moves forwards.", ObjectForAction = BlockGeometry.DownSlope4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Square Corner 1m", ToolTip = "A 1m long corner with a square rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftSquareCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Square Corner 1m", ToolTip = "A 1m long corner with a square rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightSquareCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Square Corner 2m", ToolTip = "A 2m long corner with a square rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftSquareCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Square Corner 2m", ToolTip = "A 2m long corner with a square rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightSquareCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Square Corner 3m", ToolTip = "A 3m long corner with a square rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftSquareCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Square Corner 3m", ToolTip = "A 3m long corner with a square rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightSquareCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Square Corner 4m", ToolTip = "A 4m long corner with a square rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftSquareCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Square Corner 4m", ToolTip = "A 4m long corner with a square rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightSquareCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Triangle Corner 1m", ToolTip = "A 1m long corner with a triangle rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftTriangleCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Triangle Corner 1m", ToolTip = "A 1m long corner with a triangle rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightTriangleCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Triangle Corner 2m", ToolTip = "A 2m long corner with a triangle rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftTriangleCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Triangle Corner 2m", ToolTip = "A 2m long corner with a triangle rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightTriangleCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Triangle Corner 3m", ToolTip = "A 3m long corner with a triangle rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftTriangleCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Triangle Corner 3m", ToolTip = "A 3m long corner with a triangle rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightTriangleCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Triangle Corner 4m", ToolTip = "A 4m long corner with a triangle rear base. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftTriangleCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Triangle Corner 4m", ToolTip = "A 4m long corner with a triangle rear base. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightTriangleCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Inverted Triangle Corner 1m", ToolTip = "A 1m long inverted triangle corner. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftInvertedTriangleCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Inverted Triangle Corner 1m", ToolTip = "A 1m long inverted triangle corner. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightInvertedTriangleCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Inverted Triangle Corner 2m", ToolTip = "A 2m long inverted triangle corner. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftInvertedTriangleCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Inverted Triangle Corner 2m", ToolTip = "A 2m long inverted triangle corner. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightInvertedTriangleCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Inverted Triangle Corner 3m", ToolTip = "A 3m long inverted triangle corner. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftInvertedTriangleCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Inverted Triangle Corner 3m", ToolTip = "A 3m long inverted triangle corner. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightInvertedTriangleCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Left Inverted Triangle Corner 4m", ToolTip = "A 4m long inverted triangle corner. Left edge is the thick edge.", ObjectForAction = BlockGeometry.LeftInvertedTriangleCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right Inverted Triangle Corner 4m", ToolTip = "A 4m long inverted triangle corner. Right edge is the thick edge.", ObjectForAction = BlockGeometry.RightInvertedTriangleCorner4m },

            new DropDownMenuAltItem<BlockGeometry> { Name = "Left facing down slope", ToolTip = "A down slope... but rotated so that its sloping down to the left.", ObjectForAction = BlockGeometry.LeftFacingDownSlope1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Right facing down slope", ToolTip = "A down slope... but rotated so that its sloping down to the right.", ObjectForAction = BlockGeometry.RightFacingDownSlope1m },

            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge 1m", ToolTip = "Two slopes meeting in the middle. Length 1m", ObjectForAction = BlockGeometry.Wedge1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge 2m", ToolTip = "Two slopes meeting in the middle. Length 2m", ObjectForAction = BlockGeometry.Wedge2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge 3m", ToolTip = "Two slopes meeting in the middle. Length 3m", ObjectForAction = BlockGeometry.Wedge3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge 4m", ToolTip = "Two slopes meeting in the middle. Length 4m", ObjectForAction = BlockGeometry.Wedge4m },

            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge back 1m", ToolTip = "Wedge back Length 1m", ObjectForAction = BlockGeometry.Wedge1mBack },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge front 1m", ToolTip = "Wedge front Length 1m", ObjectForAction = BlockGeometry.Wedge1mFront },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge back 2m", ToolTip = "Wedge back Length 2m", ObjectForAction = BlockGeometry.Wedge2mBack },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge front 2m", ToolTip = "Wedge front Length 2m", ObjectForAction = BlockGeometry.Wedge2mFront },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge back 3m", ToolTip = "Wedge back Length 3m", ObjectForAction = BlockGeometry.Wedge3mBack },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge front 3m", ToolTip = "Wedge front Length 3m", ObjectForAction = BlockGeometry.Wedge3mFront },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge back 4m", ToolTip = "Wedge back Length 4m", ObjectForAction = BlockGeometry.Wedge4mBack },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Wedge front 4m", ToolTip = "Wedge front Length 4m", ObjectForAction = BlockGeometry.Wedge4mFront },

            new DropDownMenuAltItem<BlockGeometry> { Name = "Pole 1m", ToolTip = "A pole running in the forwards direction", ObjectForAction = BlockGeometry.Pole1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Pole 2m", ToolTip = "A pole running in the forwards direction", ObjectForAction = BlockGeometry.Pole2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Pole 3m", ToolTip = "A pole running in the forwards direction", ObjectForAction = BlockGeometry.Pole3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "Pole 4m", ToolTip = "A pole running in the forwards direction", ObjectForAction = BlockGeometry.Pole4m },

            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat 1m", ToolTip = "A 1m by 1m panel on the forward face.", ObjectForAction = BlockGeometry.Plate_FlatPlate1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Slope 1m", ToolTip = "A 1m length downwards slope.", ObjectForAction = BlockGeometry.Plate_Slope1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Slope 2m", ToolTip = "A 2m length downwards slope.", ObjectForAction = BlockGeometry.Plate_Slope2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Slope 3m", ToolTip = "A 3m length downwards slope.", ObjectForAction = BlockGeometry.Plate_Slope3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Slope 4m", ToolTip = "A 4m length downwards slope.", ObjectForAction = BlockGeometry.Plate_Slope4m },

            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 1m", ToolTip = "A 1m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 2m", ToolTip = "A 2m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 3m", ToolTip = "A 3m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 4m", ToolTip = "A 4m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 1m Mirrored", ToolTip = "A 1m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner1mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 2m Mirrored", ToolTip = "A 2m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner2mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 3m Mirrored", ToolTip = "A 3m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner3mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Triangle Corner 4m Mirrored", ToolTip = "A 4m triangle corner surface.", ObjectForAction = BlockGeometry.Plate_TriangleCorner4mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 1m", ToolTip = "A 1m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 2m", ToolTip = "A 2m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 3m", ToolTip = "A 3m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 4m", ToolTip = "A 4m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 1m Mirrored", ToolTip = "A 1m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner1mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 2m Mirrored", ToolTip = "A 2m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner2mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 3m Mirrored", ToolTip = "A 3m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner3mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Inverted Triangle Corner 4m Mirrored", ToolTip = "A 4m inverted triangle corner.", ObjectForAction = BlockGeometry.Plate_InvertedTriangleCorner4mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 1m", ToolTip = "A 1m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle1m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 2m", ToolTip = "A 2m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle2m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 3m", ToolTip = "A 3m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle3m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 4m", ToolTip = "A 4m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle4m },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 1m Mirrored", ToolTip = "A 1m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle1mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 2m Mirrored", ToolTip = "A 2m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle2mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 3m Mirrored", ToolTip = "A 3m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle3mMirrored },
            new DropDownMenuAltItem<BlockGeometry> { Name = "[Plate] Flat Triangle 4m Mirrored", ToolTip = "A 4m flat triangle.", ObjectForAction = BlockGeometry.Plate_FlatTriangle4mMirrored },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 2m slope transition left", ToolTip = "A slope that allows a smooth transition from 1m slopes to 2m slopes.", ObjectForAction = BlockGeometry.Slope1mTo2mTransitionLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 2m slope transition right", ToolTip = "A slope that allows a smooth transition from 1m slopes to 2m slopes.", ObjectForAction = BlockGeometry.Slope1mTo2mTransitionRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 3m slope transition left", ToolTip = "A slope that allows a smooth transition from 2m slopes to 3m slopes.", ObjectForAction = BlockGeometry.Slope2mTo3mTransitionLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 3m slope transition right", ToolTip = "A slope that allows a smooth transition from 2m slopes to 3m slopes.", ObjectForAction = BlockGeometry.Slope2mTo3mTransitionRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "3m to 4m slope transition left", ToolTip = "A slope that allows a smooth transition from 3m slopes to 4m slopes.", ObjectForAction = BlockGeometry.Slope3mTo4mTransitionLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "3m to 4m slope transition right", ToolTip = "A slope that allows a smooth transition from 3m slopes to 4m slopes.", ObjectForAction = BlockGeometry.Slope3mTo4mTransitionRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 4m slope transition left", ToolTip = "A slope that allows a smooth transition from 1m slopes to 4m slopes.", ObjectForAction = BlockGeometry.Slope1mTo4mTransitionLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 4m slope transition right", ToolTip = "A slope that allows a smooth transition from 1m slopes to 4m slopes.", ObjectForAction = BlockGeometry.Slope1mTo4mTransitionRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 4m slope transition left", ToolTip = "A slope that allows a smooth transition from 2m slopes to 4m slopes.", ObjectForAction = BlockGeometry.Slope2mTo4mTransitionLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 4m slope transition right", ToolTip = "A slope that allows a smooth transition from 2m slopes to 4m slopes.", ObjectForAction = BlockGeometry.Slope2mTo4mTransitionRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 3m slope transition left", ToolTip = "A slope that allows a smooth transition from 1m slopes to 3m slopes.", ObjectForAction = BlockGeometry.Slope1mTo3mTransitionLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 3m slope transition right", ToolTip = "A slope that allows a smooth transition from 1m slopes to 3m slopes.", ObjectForAction = BlockGeometry.Slope1mTo3mTransitionRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m offset left", ToolTip = "A 2m slope that offsets 1m slopes.", ObjectForAction = BlockGeometry.Offset1mSlopeLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m offset right", ToolTip = "A 2m slope that offsets 1m slopes.", ObjectForAction = BlockGeometry.Offset1mSlopeRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "2m offset left", ToolTip = "A 3m slope that offsets 2m slopes.", ObjectForAction = BlockGeometry.Offset2mSlopeLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m offset right", ToolTip = "A 3m slope that offsets 2m slopes.", ObjectForAction = BlockGeometry.Offset2mSlopeRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "3m offset left", ToolTip = "A 4m slope that offsets 3m slopes.", ObjectForAction = BlockGeometry.Offset3mSlopeLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "3m offset right", ToolTip = "A 4m slope that offsets 3m slopes.", ObjectForAction = BlockGeometry.Offset3mSlopeRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "4m offset left", ToolTip = "A 5m slope that offsets 4m slopes.", ObjectForAction = BlockGeometry.Offset4mSlopeLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "4m offset right", ToolTip = "A 5m slope that offsets 4m slopes.", ObjectForAction = BlockGeometry.Offset4mSlopeRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 2m inverse transition right", ToolTip = "A inverse transition from 1m to 2m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope1mTo2mInverseTransitionRight },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 2m inverse transition left", ToolTip = "A inverse transition from 1m to 2m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope1mTo2mInverseTransitionLeft },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 3m inverse transition right", ToolTip = "A inverse transition from 1m to 3m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope1mTo3mInverseTransitionRight },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 3m inverse transition left", ToolTip = "A inverse transition from 1m to 3m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope1mTo3mInverseTransitionLeft },

            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 4m inverse transition right", ToolTip = "A inverse transition from 1m to 4m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope1mTo4mInverseTransitionRight },
            new DropDownMenuAltItem<BlockGeometry> { Name = "1m to 4m inverse transition left", ToolTip = "A inverse transition from 1m to 4m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope1mTo4mInverseTransitionLeft },

            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 3m inverse transition right", ToolTip = "A inverse transition from 2m to 3m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope2mTo3mInverseTransitionRight },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 3m inverse transition left", ToolTip = "A inverse transition from 2m to 3m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope2mTo3mInverseTransitionLeft },

            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 4m inverse transition right", ToolTip = "A inverse transition from 2m to 4m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope2mTo4mInverseTransitionRight },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m to 4m inverse transition left", ToolTip = "A inverse transition from 2m to 4m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope2mTo4mInverseTransitionLeft },

            new DropDownMenuAltItem<BlockGeometry> { Name = "3m to 4m inverse transition right", ToolTip = "A inverse transition from 3m to 4m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope3mTo4mInverseTransitionRight },
            new DropDownMenuAltItem<BlockGeometry> { Name = "3m to 4m inverse transition left", ToolTip = "A inverse transition from 3m to 4m slopes that starts from the tip of the slope.", ObjectForAction = BlockGeometry.Slope3mTo4mInverseTransitionLeft },

            new DropDownMenuAltItem<BlockGeometry> { Name = "2m square backed corner left", ToolTip = "A square backed corner slope", ObjectForAction = BlockGeometry.SquareBacked2mCornerLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "2m square backed corner right", ToolTip = "A square backed corner slope", ObjectForAction = BlockGeometry.SquareBacked2mCornerRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "3m square backed corner left", ToolTip = "A square backed corner slope", ObjectForAction = BlockGeometry.SquareBacked3mCornerLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "3m square backed corner right", ToolTip = "A square backed corner slope", ObjectForAction = BlockGeometry.SquareBacked3mCornerRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "4m square backed corner left", ToolTip = "A square backed corner slope", ObjectForAction = BlockGeometry.SquareBacked4mCornerLeft },
            new DropDownMenuAltItem<BlockGeometry> { Name = "4m square backed corner right", ToolTip = "A square backed corner slope", ObjectForAction = BlockGeometry.SquareBacked4mCornerRight },

            new DropDownMenuAltItem<BlockGeometry> { Name = "Custom", ToolTip = "Make it clear your block geometry is not currently enumerated.", ObjectForAction = BlockGeometry.Custom }

        });

        // The menu is returned only after SetItems has received the full array, so the caller gets
        // a menu with its items already supplied. The caller is then responsible for placing and
        // using it.
        return theList;

    }
}
