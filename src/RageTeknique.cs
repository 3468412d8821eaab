using UnityEngine;
using Wenzil.Console;
using System;
using System.Reflection;
using RageTek;

/// <summary>
/// Base class for all univerce modifening tekniques
/// </summary>
public class RageTeknique : MonoBehaviour {
    #region Variables
    /// <summary>
    /// The identifier for calling this speceific class from a console
    /// /// </summary>
    [SerializeField, HideInInspector]
    string _tekName;
    /// <summary>
    /// Can or can't be controled with the console
    /// </summary>
    [SerializeField, HideInInspector]
    bool _availableToConsole;
    /// <summary>
    /// When false, the Tek update hooks run every frame whatever the current GameState is.
    /// </summary>
    [HideInInspector][SerializeField]
    private bool _useStateMachine;
    /// <summary>
    /// Helps us determined if we have allready called OnGameStateEnter for this Teknique
    /// </summary>
    [HideInInspector][SerializeField]
    bool _hasEnteredState;

    /// <summary>
    /// Setting a name re-checks uniqueness against every RageTeknique in the scene, so this setter
    /// costs a full scene search.
    /// </summary>
    public string TekName {
        get { return _tekName; }
        set {
            // An empty or duplicate name still gets stored, but the Teknique is hidden from
            // console lookups until it is renamed to a free name.
            if (TekniqueManager.IsTekNameTaken(value, this))
                _availableToConsole = false;
            else
                _availableToConsole = true;

            _tekName = value;
        }
    }
    public bool AvailableToConsole { get { return _availableToConsole; } }

    public bool UseStateMachine {
        get {
            return _useStateMachine;
        }
    }

    [SerializeField, HideInInspector]GameState _executeInState = GameState.Null;
    public GameState ExecuteInState { get { return _executeInState; } }
    #endregion
    /// <summary>
    /// Destroys the whole GameObject, not just this component.
    /// </summary>
    public void Kill() {
        Destroy(gameObject);
    }
    /// <summary>
    /// The same state gate is used in all three Unity hooks, so subclasses override TekUpdate,
    /// TekLateUpdate and TekFixedUpdate instead of Update, LateUpdate and FixedUpdate.
    /// </summary>
    void Update () {
        // This is an exact equality test, unlike the bitwise tests in StateManager, so a combined
        // ExecuteInState only updates when the current state has exactly those same bits.
        if (_useStateMachine == false || _executeInState == StateManager.State)
            TekUpdate();
	}
    private void LateUpdate()
    {
        if (_useStateMachine == false || _executeInState == StateManager.State)
            TekLateUpdate();
    }
    void FixedUpdate()
    {
        if (_useStateMachine == false || _executeInState == StateManager.State)
            TekFixedUpdate();
    }
    /// <summary>
    /// The guard makes repeated enter calls run OnGameStateEnter only once until an exit happens.
    /// StateManager can call this once for each matching flag.
    /// </summary>
    public void internalOnGameStateEnter()
    {
        if (_hasEnteredState) return;
        OnGameStateEnter();
        _hasEnteredState = true;
    }
    public virtual void OnGameStateEnter() { }
    /// <summary>
    /// Exit only runs after a matching enter, so enter and exit calls stay paired.
    /// </summary>
    public void internalOnGameStateExit()
    {
        if (_hasEnteredState == false) return;
        OnGameStateExit();
        _hasEnteredState = false;
    }
    public virtual void OnGameStateExit() { }
    #region normal Updates
    public virtual void TekUpdate () { }
    public virtual void TekLateUpdate () { }
    public virtual void TekFixedUpdate () { }
    #endregion
    #region Reflection
	// Reflection

	FieldInfo[] _fieldsPublic;
	/// <summary>
	/// Gets the Class' public fields.
	/// </summary>
	/// <value>The fields public.</value>
	public FieldInfo[] FieldsPublic {
		get {
			// Reflection results are cached on first use, so fields added to the type at runtime
			// will not show up.
			if (_fieldsPublic == null)
				_fieldsPublic = GetType().GetFields();
			return _fieldsPublic;
		}
	}

	FieldInfo[] _fieldsPrivate;
	/// <summary>
	/// Gets the Class' private fields.
	/// </summary>
	/// <value>The fields private.</value>
	public FieldInfo[] FieldsPrivate {
		get {
			if (_fieldsPrivate == null)
				_fieldsPrivate = GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
			return _fieldsPrivate;
		}
	}
	/// <summary>
	/// Returns an array of Strings of the field names. True is passed for private fields
	/// </summary>
	/// <param name="getPrivates">If set to <c>true</c> get private fields.</param>
	/// <returns>string array of Field Names.</returns>
	public string[] FieldNamesArray (bool getPrivates) {
		int numParams;
		if (getPrivates == false)
			numParams = FieldsPublic.Length;
		else
			numParams = FieldsPrivate.Length;

		string[] paramArray = new string[numParams];
		FieldInfo[] fields;
		if (getPrivates == false)
			fields = FieldsPublic;
		else
			fields = FieldsPrivate;

		for (int i = 0; i < numParams; i++) 
			paramArray[i] = fields[i].Name;
		return paramArray;
	}
	/// <summary>
	/// Returns a formated string of the field names. Passed with ", " delimiter. True is passed for private fields
	/// </summary>
	/// <param name="getPrivates">If set to <c>true</c> get private fields.</param>
	/// <returns>formated string of Field Names.</returns>
	public string FieldNames (bool getPrivates) {
		int numParams;
		if (getPrivates == false)
			numParams = FieldsPublic.Length;
		else
			numParams = FieldsPrivate.Length;

		string paramString = String.Empty;
		FieldInfo[] fields;
		if (getPrivates == false)
			fields = FieldsPublic;
		else
			fields = FieldsPrivate;
		for (int i = 0; i < numParams; i++) {
			// Each name is followed by ", ", including the last one, and an empty list gives an
			// empty string.
			paramString += fields[i].Name + ", ";
		}
		return paramString;
	}
	/// <summary>
	/// Determine if there is a field on the GameObject that this Teknique is attached to
	/// </summary>
	/// <param name="fieldName">Name of the field on the target GameObject.</param>
	/// <param name="isPrivate">If set to <c>true</c> is private.</param>
	/// <returns>True if FieldPublic | True of False if FieldPrivate.</returns>
	public bool HasField (string fieldName, bool isPrivate){
		// This compares names exactly and is case sensitive.
		string[] paramArray = FieldNamesArray(isPrivate);
		for (int i = 0; i < paramArray.Length; i++) {
			if (paramArray[i] == fieldName)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the value of a given Field on this GameObject.
	/// </summary>
	/// <returns>The field value.</returns>
	/// <param name="fieldName">Field name.</param>
	/// <param name="isPrivate">Is the Field private</param>
	public object GetFieldValue (string fieldName, bool isPrivate) {
		FieldInfo[] fields;
		if (isPrivate == false)
			fields = FieldsPublic;
		else
			fields = FieldsPrivate;
		// The first field with a matching name wins, and a missing field returns null. That null
		// can't be told apart from a field whose value is null.
		foreach (FieldInfo field in fields) {
			if (field.Name == fieldName)
				return field.GetValue(this);
		}
		return null;
	}
	/// <summary>
	/// Returns the Type of the field. Passed True for private fields
	/// </summary>
	/// <returns>The field type.</returns>
	/// <param name="fieldName">Field name.</param>
	/// <param name="isPrivate">Is the Field private</param>
	public Type GetFieldType (string fieldName, bool isPrivate) {
		FieldInfo[] fields;
		if (isPrivate == false)
			fields = FieldsPublic;
		else
			fields = FieldsPrivate;
		
		foreach (FieldInfo field in fields) {
			if (field.Name == fieldName)
				return field.FieldType;
		}
		return null;
	}
	/// <summary>
	/// Sets the field. True for private fields.
	/// </summary>
	/// <param name="fieldName">Field name.</param>
	/// <param name="value">New field's value.</param>
	/// <param name="isPrivate">If set to <c>true</c> is private.</param>
	public void SetField(string fieldName, object value, bool isPrivate) {
		FieldInfo[] fields;
		if (isPrivate == false)
			fields = FieldsPublic;
		else
			fields = FieldsPrivate;
		foreach (FieldInfo field in fields) {
			if (field.Name == fieldName) {
				// Only exact runtime types match, so an int cannot be assigned to a float field.
				if (ValueFits(field.FieldType, field.GetValue(this), value))
					field.SetValue(this, value);
				else
					Debug.LogError("[Reflection] Incorrect value type for '" + fieldName + "'");
				return;	
			}
		}
		string s = "[Reflection] No field found for '" + fieldName + "'";
		if (isPrivate == false)
			s += " Might be private.";
		Debug.LogError(s);
	}

	/// <summary>
	/// True when value has the exact runtime type of current. While either is null, the declared
	/// type decides: null fits any reference type, and a value fits a null member of its type.
	/// </summary>
	static bool ValueFits(Type declaredType, object current, object value) {
		if (value == null)
			return !declaredType.IsValueType;
		if (current == null)
			return declaredType.IsInstanceOfType(value);
		return current.GetType() == value.GetType();
	}

	MethodInfo[] _methodsPublic;
	/// <summary>
	/// Gets the Class' public methods.
	/// </summary>
	/// <value>The methods public.</value>
	public MethodInfo[] MethodsPublic {
		get {
			if (_methodsPublic == null)
				_methodsPublic = GetType ().GetMethods();
			return _methodsPublic;
		}
	}
	MethodInfo[] _methodsPrivate;
	/// <summary>
	/// Gets the Class' private methods.
	/// </summary>
	/// <value>The methods private.</value>
	public MethodInfo[] MethodsPrivate {
		get {
			if (_methodsPrivate == null)
				_methodsPrivate = GetType ().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);
			return _methodsPrivate;
		}
	}
	/// <summary>
	/// Returns an array of Strings of the method names. True is passed for private methods
	/// </summary>
	/// <param name="getPrivates">If set to <c>true</c> get private methods.</param>
	/// <returns>string array of Method Names.</returns>
	public string[] MethodNamesArray (bool getPrivates) {
		int numParams;
		if (getPrivates == false)
			numParams = MethodsPublic.Length;
		else
			numParams = MethodsPrivate.Length;

		string[] paramArray = new string[numParams];
		MethodInfo[] methods;
		if (getPrivates == false)
			methods = MethodsPublic;
		else
			methods = MethodsPrivate;
		for (int i = 0; i < numParams; i++) {
			paramArray[i] = methods[i].Name;
		}
		return paramArray;
	}
	/// <summary>
	/// Returns a formated string of the method names. Passed with ", " delimiter. True is passed for private methods
	/// </summary>
	/// <param name="getPrivates">If set to <c>true</c> get private methods.</param>
	/// <returns>formated string of method Names.</returns>
	public string MethodNames (bool getPrivates) {
		int numParams;
		if (getPrivates == false)
			numParams = MethodsPublic.Length;
		else
			numParams = MethodsPrivate.Length;
		
		string paramString = String.Empty;
		MethodInfo[] methods;
		if (getPrivates == false)
			methods = MethodsPublic;
		else
			methods = MethodsPrivate;
		for (int i = 0; i < numParams; i++) {
			paramString += methods[i].Name + ", ";
		}
		return paramString;
	}
	/// <summary>
	/// Determine if there is a method on the GameObject that this Teknique is attached to
	/// </summary>
	/// <param name="methodName">Name of the method on the target GameObject.</param>
	/// <param name="isPrivate">If set to <c>true</c> is private.</param>
	/// <returns>True if MethodPublic | True of False if MethodPrivate</returns>
	public bool HasMethod (string methodName, bool isPrivate) {
		string[] paramArray = MethodNamesArray(isPrivate);
		for (int i = 0; i < paramArray.Length; i++) {
			if (paramArray[i] == methodName)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the Type of the methods arguments being passed.
	/// </summary>
	/// <param name="methodName">Method name.</param>
	/// <param name="isPrivate">Is the Field private</param>
	/// <returns>array of Type.</returns>
	public Type[] GetMethodArguments (string methodName, bool isPrivate) {
		MethodInfo[] methods;
		if (isPrivate == false)
			methods = MethodsPublic;
		else
			methods = MethodsPrivate;
		
		foreach (MethodInfo method in methods) {
			if (method.Name == methodName)
				return Array.ConvertAll(method.GetParameters(), parameter => parameter.ParameterType);
		}
		return null;
	}
	/// <summary>
	/// Returns the Type of the method. Passed True for private methods
	/// </summary>
	/// <param name="methodName">Method name.</param>
	/// <param name="isPrivate">Is the Field private</param>
	/// <returns>The method type.</returns>
	public Type GetMethodReturnType (string methodName, bool isPrivate) {
		MethodInfo[] methods;
		if (isPrivate == false)
			methods = MethodsPublic;
		else
			methods = MethodsPrivate;
		
		// Overloads share a name, and only the first one found is used.
		foreach (MethodInfo method in methods) {
			if (method.Name == methodName)
				return method.ReturnType;
		}
		return null;
	}
	/// <summary>
	/// Invokes the method and passes params. True for private methods
	/// </summary>
	/// <param name="methodName">Field name.</param>
	/// <param name="parameters">New field's value.</param>
	/// <param name="isPrivate">If set to <c>true</c> is private.</param>
	public void InvokeMethod(string methodName, object[] parameters, bool isPrivate) {
		MethodInfo[]  methods = null;
		if (isPrivate == false)
			methods = MethodsPublic;
		else
			methods = MethodsPrivate;
		foreach (MethodInfo method in methods) {
			// Every method scanned before the match is logged.
			Debug.Log(method.Name);
			if (method.Name == methodName) {
				// The parameters array must match the first overload found, or Invoke throws.
				method.Invoke(this, parameters);
				return;
			}
		}
		string s = "[Reflection] No method found for '" + methodName + "'";
		if (isPrivate == false)
			s += " Might be private.";
		Debug.LogError(s);
	}

	PropertyInfo[] _propertiesPublic;
	/// <summary>
	/// Gets the Class' public properties.
	/// </summary>
	/// <value>The properties public.</value>
	public PropertyInfo[] PropertiesPublic {
		get {
			if (_propertiesPublic == null)
				_propertiesPublic = GetType().GetProperties();
			return _propertiesPublic;
		}
	}

	PropertyInfo[] _propertiesPrivate;
	/// <summary>
	/// Gets the Class' private properties.
	/// </summary>
	/// <value>The properties private.</value>
	public PropertyInfo[] PropertiesPrivate {
		get {
			if (_propertiesPrivate == null)
				_propertiesPrivate = GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
			return _propertiesPrivate;
		}
	}
	/// <summary>
	/// Returns an array of Strings of the property names. True is passed for private properties
	/// </summary>
	/// <param name="getPrivates">If set to <c>true</c> get private properties.</param>
	/// <returns>string array of Property Names.</returns>
	public string[] PropertyNamesArray (bool getPrivates) {
		int numParams;
		if (getPrivates == false)
			numParams = PropertiesPublic.Length;
		else
			numParams = PropertiesPrivate.Length;
		
		string[] paramArray = new string[numParams];
		PropertyInfo[] properties;
		if (getPrivates == false)
			properties = PropertiesPublic;
		else
			properties = PropertiesPrivate;

		for (int i = 0; i < numParams; i++) {
			paramArray[i] = properties[i].Name;
		}
		return paramArray;
	}
	/// <summary>
	/// Returns a formated string of the property names. Passed with ", " delimiter. True is passed for private properties
	/// </summary>
	/// <param name="getPrivates">If set to <c>true</c> get private properties.</param>
	/// <returns>formated string of Property Names.</returns>
	public string PropertyNames (bool getPrivates) {
		int numParams;
		if (getPrivates == false)
			numParams = PropertiesPublic.Length;
		else
			numParams = PropertiesPrivate.Length;
		
		string paramString = String.Empty;
		PropertyInfo[] properties;
		if (getPrivates == false)
			properties = PropertiesPublic;
		else
			properties = PropertiesPrivate;
		
		for (int i = 0; i < numParams; i++) {
			paramString += properties[i].Name + ", ";
		}
		return paramString;
	}

	/// <summary>
	/// Sets the property. True for private properties.
	/// </summary>
	/// <param name="propertyName">Property name.</param>
	/// <param name="value">Property's new value.</param>
	/// <param name="isPrivate">If set to <c>true</c> is private.</param>
	public void SetProperty(string propertyName, object value, bool isPrivate) {
		PropertyInfo[] properties;
		if (isPrivate == false)
			properties = PropertiesPublic;
		else
			properties = PropertiesPrivate;
		foreach (PropertyInfo property in properties) {
			if (property.Name == propertyName) {
				// A property without a getter fails here before the setter is tried.
				if (ValueFits(property.PropertyType, property.GetValue(this, null), value)) {
					try {
						property.SetValue(this, value, null);
					}
					catch (System.ArgumentException) {
						Debug.LogError("[Reflection] Set Method not available for '" + propertyName + "'");
					}


				}
				
				else
					Debug.LogError("[Reflection] Incorrect value type for '" + propertyName + "'");
				return;	
			}
		}
		string s = "[Reflection] No property found for '" + propertyName + "'";
		if (isPrivate == false)
			s += " Might be private.";
		Debug.LogError(s);
	}
    #endregion
}
