/*
 * Builds a static registry of shell models, keyed by id, from the configured object definitions.
 * Init passes each component to CreateNew. CreateNew reads an id for the CustomShellModel tag and
 * requires it to be at least MIN_ID_SHELL_MODELS and not already taken, and the mesh reference
 * must resolve. An unresolved material is allowed and stored as null. Rejections are logged as
 * warnings. GetCustomShellModel returns null for ids that were not registered, including before
 * Init has run.
 */
using System.Collections.Generic;
using SeltaVel.Core.Help;
using SeltaVel.Core.Logger;
using SeltaVel.Modding;
using SeltaVel.Modding.Types;
using UnityEngine;


/// <summary>
/// Represents a shell's model loaded in mods.
/// The description of such a model should contain its unique id, as: '[CustomShellModel 3]'.
/// </summary>
public class CustomShellModel
{
    /// <summary>
    /// Tag handed to Strings.ExtractData to read the model id from the description.
    /// </summary>
    private const string CUSTOM_SIMPLE_SHELL_MODEL_TAG = "CustomShellModel";
    /// <summary>
    /// Checked in CreateNew against the number of registered models, so the next valid model after
    /// 1000 is refused with a warning.
    /// </summary>
    public const int MAX_NB_CUSTOM_SHELL_MODELS = 1000;

    /// <summary>
    /// CreateNew enforces this limit: an id of 9 is rejected as too low, while 10 is accepted.
    /// </summary>
    public const int MIN_ID_SHELL_MODELS = 10; // for retrocompatibility we leave 10 ids blank before these custom shells models

    public int Id
    {
        get { return _Id; }
    }
    public string Name { get { return _name; } }
    public MeshDefinition MeshDef { get { return _mesh; } }
    /// <summary>
    /// Can be null, because CreateNew keeps models whose material reference did not resolve.
    /// </summary>
    public MaterialDefinition MaterialDef { get { return _material; } }
    public ObjectDefinition ObjectDef { get { return _object; } }

    public static int NbCustomShellModels { get { return AllCustomShellModelsPerId.Count; } }

    public static Dictionary<int, CustomShellModel> AllCustomShellModelsPerId { get { return _allCustomShellModelsPerId; } }

    protected int _Id = -1;
    protected string _name = string.Empty;
    protected MeshDefinition _mesh = null;
    protected MaterialDefinition _material = null;
    protected ObjectDefinition _object = null;

    protected CustomShellModel(int initId, string initName, MeshDefinition initMesh, MaterialDefinition initMaterial, ObjectDefinition initObject)
    {
        _Id = initId;
        _name = initName;
        _mesh = initMesh;
        _material = initMaterial;
        _object = initObject;
    }

    protected static Dictionary<int, CustomShellModel> _allCustomShellModelsPerId = new Dictionary<int, CustomShellModel>();
    /// <summary>
    /// Set only after the whole rebuild, so an Init that throws midway is redone on the next call.
    /// </summary>
    protected static bool _initDone = false;

    public static void ForceInit() { Init(true); }

    public static void Init(bool isForce = false)
    {
        if (isForce) _initDone = false;
        if (_initDone) return;

        // Clearing first stops models from an earlier run from counting as id clashes when the
        // same definitions are read again.
        AllCustomShellModelsPerId.Clear();

        // The order of Components decides clashes: the first definition with a given id wins, and
        // later ones are warned about and dropped.
        foreach (var objectsDefinition in Configured.i.Objects.Components) { CreateNew(objectsDefinition); }

        _initDone = true;
    }

    public static CustomShellModel GetCustomShellModel(int id)
    {
        CustomShellModel model = null;
        if (AllCustomShellModelsPerId.TryGetValue(id, out model)) return model;
        return null;
    }

    public static CustomShellModel CreateNew(ObjectDefinition initObject)
    {
        int newId = 0;
        // When ExtractData returns false, the object is skipped without a warning.
        if (!Strings.ExtractData(initObject.Description.ScrapableEnglish, ref newId, CUSTOM_SIMPLE_SHELL_MODEL_TAG)) return null;
        // Zero and negative ids get the "not defined" warning, while ids from 1 to 9 fall through
        // to the "too low" check below.
        if (newId <= 0)
        {
            AdvLogger.LogWarning("The custom shell model '" + initObject.ComponentId.Name + "' do not have its Id defined, it should be in its description as: '[CustomShellModel 3]' for an Id equal to '3', the Id must be strictly positive and unique");
            return null;
        }
        if (newId < MIN_ID_SHELL_MODELS)
        {
            AdvLogger.LogWarning("The custom shell model '" + initObject.ComponentId.Name + "' has been ignored because its Id '" + newId + "' is too low. Ids must be greater or equal than " + MIN_ID_SHELL_MODELS);
            return null;
        }
        var existingShell = GetCustomShellModel(newId);
        if (existingShell != null)
        {
            // Reference comparison: the same definition passed again returns its existing model
            // instead of being reported as a clash.
            if ((object)existingShell._object == (object)initObject) return existingShell;
            AdvLogger.LogWarning("The custom shell model '" + initObject.ComponentId.Name + "' has been ignored because its Id is the same as the Id of '" + existingShell._object.ComponentId.Name + "' (" + newId + ")");
            return null;
        }
        bool isOk;
        MeshDefinition shellMesh = Configured.i.Meshes.Find(initObject.MeshReference.Reference, out isOk);
        if (!isOk) { AdvLogger.LogWarning("The custom shell model '" + initObject.ComponentId.Name + "' has been ignored because it has no mesh assigned to it"); return null; }

        MaterialDefinition shellMaterial = Configured.i.Materials.Find(initObject.MaterialReference.Reference, out isOk);
        // A missing material is not an error here, so code reading MaterialDef must handle null.
        if (!isOk) shellMaterial = null;

        // Only models that passed the earlier checks are counted, so rejected definitions never
        // use up the cap.
        if (NbCustomShellModels >= MAX_NB_CUSTOM_SHELL_MODELS)
        {
            AdvLogger.LogWarning("The custom shell model '" + initObject.ComponentId.Name + "' has been ignored because there are too many custom shell models already defined, please do not create more than " + MAX_NB_CUSTOM_SHELL_MODELS + " custom shell models");
            return null;
        }
        var newItem = new CustomShellModel(newId, initObject.ComponentId.Name, shellMesh, shellMaterial, initObject);
        // The earlier id check means this Add never meets an existing key.
        AllCustomShellModelsPerId.Add(newId, newItem);

        return newItem;
    }
}
