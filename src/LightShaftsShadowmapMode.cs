using UnityEngine;

public enum LightShaftsShadowmapMode
{
	/// <summary>
	/// Selects when the shadowmap is produced.
	/// </summary>
	Dynamic, // shadowmap will be rendered every time the light is enabled
	Static, // shadowmap must be precomuted and assigned

}
