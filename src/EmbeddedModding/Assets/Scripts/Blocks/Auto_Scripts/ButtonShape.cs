/*
 * Builds a static registry of button shapes from the configured object definitions. Init passes
 * every component in Configured.i.Objects.Components to CreateNew. CreateNew keeps only
 * definitions that yield a positive, unused id for SHAPE_TAG and whose mesh and material
 * references resolve. Each accepted shape is indexed three ways: in a list in creation order, by
 * id, and by object definition. Init then builds one dropdown item per shape. Init does nothing
 * after a completed run unless it is forced, and the GetShape lookups return null for anything not
 * registered.
 */
using System.Collections.Generic;
using SeltaVel.Core.Help;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Unity.MeshMaking;
using SeltaVel.Modding;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Layouts.DropDowns;
using UnityEngine;


/// <summary>
/// Represents a shape to be displayed on a button for ACB controller.
/// </summary>
public class ButtonShape
{
    /// <summary>
    /// Tag handed to Strings.ExtractData to read the shape id out of the object's description.
    /// </summary>
    private const string SHAPE_TAG = "ShapeButton";
    /// <summary>
    /// CreateNew checks this cap before adding, so with 1000 shapes already registered the next
    /// valid one is refused with an error.
    /// </summary>
    public const int MAX_NB_SHAPES_FOR_BUTTONS = 1000;

    public int Id
    {
        get { return _Id; }
    }
    public string Name { get { return _name; } }
    public MeshDefinition MeshDef { get { return _mesh; } }
    public MaterialDefinition MaterialDef { get { return _material; } }
    public ObjectDefinition ObjectDef { get { return _object; } }
    /// <summary>
    /// Counts the list, which holds the same shapes as both dictionaries because CreateNew adds to
    /// all three together.
    /// </summary>
    public static int NbShapes { get { return AllButtonShapes.Count; } }
    public static List<ButtonShape> AllButtonShapes { get { return _allButtonShapes; } }
    public static Dictionary<int, ButtonShape> AllButtonShapesPerId { get { return _allShapesPerId; } }
    /// <summary>
    /// Filled only at the end of Init, so a shape registered by a later direct CreateNew call gets
    /// no dropdown item until Init runs again with force.
    /// </summary>
    public static List<DropDownMenuAltItem<int>> AllButtonShapesItems { get { return _allButtonShapesItems; } }
    public List<CombinerInstance> MeshToCombine { get { return _meshToCombine; } }

    protected int _Id = -1;
    protected string _name = string.Empty;
    protected MeshDefinition _mesh = null;
    protected MaterialDefinition _material = null;
    protected ObjectDefinition _object = null;
    /// <summary>
    /// Filled by the constructor with at most one instance.
    /// </summary>
    protected List<CombinerInstance> _meshToCombine = new List<CombinerInstance>(1);

    protected ButtonShape(int initId, string initName, MeshDefinition initMesh, MaterialDefinition initMaterial, ObjectDefinition initObject)
    {
        _Id = initId;
        _name = initName;
        _mesh = initMesh;
        _material = initMaterial;
        _object = initObject;
        // Under unit testing the list stays empty and the mesh is never read. Otherwise the mesh
        // is added once with an identity transform: origin, no rotation, unit scale.
        if (!SeltaVel.Core.Constants.Get.IsUnitTesting){ _meshToCombine.Add(new CombinerInstance(_mesh.SafeMesh, Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one)));}
    }

    protected static List<ButtonShape> _allButtonShapes = new List<ButtonShape>();
    protected static Dictionary<int, ButtonShape> _allShapesPerId = new Dictionary<int, ButtonShape>();
    protected static Dictionary<ObjectDefinition, ButtonShape> _allShapesPerObjectDefinition = new Dictionary<ObjectDefinition, ButtonShape>();
    protected static List<DropDownMenuAltItem<int>> _allButtonShapesItems = new List<DropDownMenuAltItem<int>>();
    /// <summary>
    /// Set only after a full rebuild, so an Init that throws midway leaves it false.
    /// </summary>
    protected static bool _initDone = false;

    public static void ForceInit() { Init(true); }

    public static void Init(bool isForce = false)
    {
        if (isForce) _initDone = false;
        if (_initDone) return;

        // Clearing first means shapes from an earlier run no longer count as duplicates when the
        // same definitions are read again.
        AllButtonShapesPerId.Clear();
        AllButtonShapes.Clear();
        _allShapesPerObjectDefinition.Clear();

        // The order of Components decides duplicates: the first definition with a given id is
        // kept, and later ones are logged and dropped.
        foreach (var objectsDefinition in Configured.i.Objects.Components) { CreateNew(objectsDefinition); }

        _allButtonShapesItems.Clear();

        foreach (var shape in AllButtonShapes)
        {
            var shapeItem = new DropDownMenuAltItem<int>();
            shapeItem.Name = shape.Name;
            // A dropdown selection yields the shape id, which GetShape(int) resolves back to the
            // shape.
            shapeItem.ObjectForAction = shape.Id;
            shapeItem.ToolTip = "Specific shape for an ACB controller button";
            _allButtonShapesItems.Add(shapeItem);
        }

        _initDone = true;
    }

    public static ButtonShape GetShape(int id)
    {
        ButtonShape shape = null;
        // Unknown ids, including every id before Init has run, give null.
        if (AllButtonShapesPerId.TryGetValue(id, out shape)) return shape;
        return null;
    }

    public static ButtonShape GetShape(ObjectDefinition objectDefinition)
    {
        ButtonShape shape = null;
        // The key is the ObjectDefinition itself, looked up through its Equals and GetHashCode.
        if (_allShapesPerObjectDefinition.TryGetValue(objectDefinition, out shape)) return shape;
        return null;
    }

    public static ButtonShape CreateNew(ObjectDefinition initObject)
    {
        int newId = 0;
        // When ExtractData returns false, the object is skipped silently rather than logged.
        if (!Strings.ExtractData(initObject.Description.ScrapableEnglish, ref newId, SHAPE_TAG)) return null;
        // For example, an id of 0 or -2 is rejected here with an error.
        if (newId <= 0)
        {
            AdvLogger.LogError("The button shape '" + initObject.ComponentId.Name + "' do not have its Id defined, it should be in its description as: '[ShapeButton 3]' for an Id equal to '3', the Id must be strictly positive and unique");
            return null;
        }
        var existingShape =  GetShape(newId);
        if (existingShape!=null)
        {
            // The object casts force reference comparison. Passing the same definition again
            // returns the existing shape, so repeated calls don't log a false duplicate.
            if ((object)existingShape._object == (object)initObject) return existingShape;
            AdvLogger.LogError("The button shape '" + initObject.ComponentId.Name + "' has been ignored because its Id is the same as the Id of '" + existingShape._object.ComponentId.Name + "' (" + newId + ")");
            return null;
        }
        bool isOk;
        // Find reports success through isOk, and an unresolved mesh reference rejects the shape.
        MeshDefinition shapeMesh = Configured.i.Meshes.Find(initObject.MeshReference.Reference,out isOk);
        if (!isOk){AdvLogger.LogError("The button shape '" + initObject.ComponentId.Name + "' has been ignored because it has no mesh assigned to it");return null;}

        MaterialDefinition shapeMaterial = Configured.i.Materials.Find(initObject.MaterialReference.Reference, out isOk);
        if (!isOk) { AdvLogger.LogError("The button shape '" + initObject.ComponentId.Name + "' has been ignored because it has no material assigned to it"); return null; }

        // Only registered shapes are counted, so earlier rejections never use up the cap.
        if (NbShapes >= MAX_NB_SHAPES_FOR_BUTTONS)
        {
            AdvLogger.LogError("The button shape '" + initObject.ComponentId.Name + "' has been ignored because there are too many button shapes already defined, please do not create more than " + MAX_NB_SHAPES_FOR_BUTTONS + " button shapes");
            return null;
        }
        var newItem = new ButtonShape(newId,initObject.ComponentId.Name,shapeMesh,shapeMaterial,initObject);
        AllButtonShapesPerId.Add(newId, newItem);
        AllButtonShapes.Add(newItem);
        _allShapesPerObjectDefinition.Add(initObject,newItem);

        return newItem;
    }
}
