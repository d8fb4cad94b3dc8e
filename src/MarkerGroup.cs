using UnityEngine;

/// <summary>
/// ** MarkerGroup for MiniMapManager **
/// It's represent a boundary of the mini map area.
/// To attach a script  its also require a RectTransform component.
/// </summary>

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{	
	//**-**-Reference-**-**
	private RectTransform _rectTransform;

	/// <summary>
    /// For getting reference of RectTransform of attached object.
    /// </summary>
	public RectTransform MarkerGroupRect
	{
		// Fetched once and cached. Unity's null check also re-fetches after the component is
		// destroyed.
		get
		{
			if (!_rectTransform)
			{	
				//assigning _rectTransform reference of RectTransform
				_rectTransform = GetComponent<RectTransform>();
			}
			
			// Never null while attached, because RequireComponent keeps a RectTransform on the
			// object.
			return _rectTransform;
		}
	}
	
}
