/*
 * Turns a sprite with a collider into a touch or mouse button. Each frame it raycasts from a HUD
 * camera, and a press on its own collider marks it selected, swaps in the pressed sprite, raises
 * TouchBegin_Click_Event and eases its scale down by the offsets. On release the scale and sprite
 * are restored, and TouchDown_Click_Event fires only if the release ray still hits the same
 * collider, so dragging off cancels the click. Start first adapts scale and x position to the
 * screen's aspect ratio and then records the result as the rest size.
 */
using UnityEngine;


public class DialogButton : MonoBehaviour
{	
	public Sprite texture1, texture2;
	
	/// <summary>
	/// True from a press on this button until its release.
	/// </summary>
	bool isTouchDown;
	/// <summary>
	/// An input gate set through SetActive; it does not change the GameObject's active state.
	/// </summary>
	private bool isActive=true;
	
	// Flag to indicate whether there is a texture associated with this button or not.
	public bool hasTexture = false;
	
	// Flag to set the buttons disabled.
	private bool disabled = false;	
	
	SpriteRenderer render;
	
	/// <summary>
	/// When left empty, Start takes the camera on the object tagged HUDCamera.
	/// </summary>
	public Camera cam;
	Transform selected;
	Vector3 oldPosition;
	Vector3 oldScale;
	
	/// <summary>
	/// Rest scale, read after the multiresolution step. The pressed scale is px-offsetX by
	/// py-offsetY: a rest x of 1.2 with offsetX 0.5 shrinks to 0.7.
	/// </summary>
	public float px; 
	public float py; 
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	
	public int Tagging;
	
	public bool maintainAspectRation;
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	
	/// <summary>
	/// Reference resolution the layout was authored for; makeMultiresolution scales against it.
	/// </summary>
	public int DefaultScreenHeight = 480;
	public int DefaultScreenWidth = 800;
	
	
	void Start(){
		if(cam == null){
				cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		if (MultiresScale && MultiresPosition) {
			// Runs before px, py and oldScale are read, so the press animations and Reset use the
			// adapted size.
			makeMultiresolution(true,true);
		} else if (MultiresPosition) {
			makeMultiresolution(false,true);
		} else if (MultiresScale) {
			makeMultiresolution(true,false);
		}
		
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		oldPosition = transform.position;
		oldScale = transform.localScale;
		
		// Needed by Normal, Selected and the sprite swaps; it is only read when hasTexture is
		// true.
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	/// <summary>
	/// Restores the position and scale recorded at the end of Start.
	/// </summary>
	public void Reset(){
		transform.position = oldPosition;
		transform.localScale = oldScale;
	}
	
	
	public void SetActive(bool s){
		isActive = s;
	}
	
	public bool GetActive(){
		return isActive;
	}
	
	public void SetDisable(bool s){
		disabled = s;
	}
	
	public bool isDisabled(){
		return disabled;
	}
	
	
	public void Normal(){
		if(hasTexture)
		{   
			render.sprite = texture1;
		}
	}
	
	public void Selected(){
		if(hasTexture){
			render.sprite = texture2;
		}
	}
	
	
	void Update() {
		if(isActive){
			// This mouse ray is replaced on Android by one ray per touch.
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
			Vector2 p = new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y);
			if(Application.platform==RuntimePlatform.Android){
				// Every active touch is checked, so any finger's Began phase on this collider
				// presses it, and any touch's Ended phase while selected releases it.
				for (int i = 0; i < Input.touchCount; ++i) {
					Touch touch = Input.GetTouch(i);
					ray = cam.ScreenPointToRay(touch.position);
					if(touch.phase == TouchPhase.Began){
						if (Physics.Raycast(ray, out hit,100)){
							if(hit.collider.transform == transform){
								selected = transform;
								isTouchDown = true;
								// disabled only suppresses the pressed sprite, the begin event and
								// the shrink; the selection is still recorded.
								if(!disabled){
									if(hasTexture)
									{
										render.sprite = texture2;
									}
									
									if (TouchBegin_Click_Event != null) {
										Debug.Log("Sending TouchBegin_Click_Event");
										TouchBegin_Click_Event( transform.gameObject );
									}
									
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX, "y",py-offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								}
							}
						}
					}
					
					// While the touch stays on the selected collider, the pressed sprite and
					// shrink are reapplied each frame.
					if(touch.phase == TouchPhase.Moved){
						if(selected!=null && !disabled){
							if (Physics.Raycast(ray, out hit,100)){
								if(selected == hit.collider.transform)
								{
									if(isTouchDown){
										if(hasTexture)
										{
											render.sprite = texture2;
										}
										iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX, "y",py-offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									}
									else
									{
										iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									}
								}
							}
						}
					} else if(touch.phase == TouchPhase.Ended){
						if(selected!=null){
							if(isTouchDown){
								isTouchDown = false;
								if(!disabled){
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
									if(hasTexture)
									{
										render.sprite = texture1;
									}
								}
							}
							// The click fires only when the release ray still hits the transform
							// that was pressed.
							if(Physics.Raycast(ray, out hit,100)){	
								if (TouchDown_Click_Event != null && selected == hit.collider.transform) {
									TouchDown_Click_Event( transform.gameObject );
								}
							}
							// Cleared so a later release cannot fire the click again.
							selected = null;
						}
					}
				}
			}
			else {
				// Non-Android path: the same press, hold and release sequence, driven by mouse
				// button 0.
				if(Input.GetMouseButtonDown(0)){
					if (Physics.Raycast(ray, out hit,100)){
						if(hit.collider.transform == transform){
							selected = transform;
							isTouchDown = true;
							if(!disabled){
								if(hasTexture)
								{
									render.sprite = texture2;
								}
								
								if (TouchBegin_Click_Event != null) {
									Debug.Log("Sending TouchBegin_Click_Event");
									TouchBegin_Click_Event( transform.gameObject );
								}

								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX, "y",py-offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
						}
					}
				}
				if(Input.GetMouseButton(0)){
					if(selected!=null && !disabled){
						if (Physics.Raycast(ray, out hit,100)){
							if(selected == hit.collider.transform)
							{
								if(isTouchDown){
									if(hasTexture)
									{
										render.sprite = texture2;
									}
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px-offsetX, "y",py-offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								}
								else
								{
									iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								}
							}
						}
					}
				} else if(Input.GetMouseButtonUp(0)){
					if(selected!=null){
						if(isTouchDown){
							isTouchDown = false;
							if(!disabled){
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y",py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								if(hasTexture)
								{
									render.sprite = texture1;
								}
							}
						}
						if (Physics.Raycast(ray, out hit,100)){	
							if (TouchDown_Click_Event != null && selected == hit.collider.transform) {
								TouchDown_Click_Event( transform.gameObject );
							}
						}
						selected = null;
					}
				}
			}
		}
	}
	
	 Rect createRect(){
		Rect newRect=new Rect(cam.WorldToScreenPoint(transform.position).x-Utils.getX(render.sprite.rect.width)/2,
			Screen.height-cam.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2,
			Utils.getX(render.sprite.textureRect.width),
			Utils.getY(render.sprite.textureRect.height));
		return newRect;
	}
	//event
	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchBegin_Click_Event;
	
	/// <summary>
	/// Both changes use the factor
	/// (DefaultScreenHeight/DefaultScreenWidth)*(Screen.width/Screen.height). At the 800x480
	/// default on a 1280x720 screen that is 0.6*1.778, about 1.067, so an x scale of 1 becomes
	/// about 1.067. On an 800x480 screen the factor is 1 and nothing changes.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition) {
		float newWidth = Screen.width;
		float newHeight = Screen.height;
		
		float newDefaultScaleX1 = (transform.localScale.x*DefaultScreenHeight)/DefaultScreenWidth*newWidth/newHeight;
		float newDefaultScaleY1 = (transform.localScale.y*DefaultScreenWidth)/DefaultScreenHeight*newWidth/newHeight;
		float newDefaultScaleY = (transform.localScale.y*DefaultScreenHeight)/DefaultScreenWidth*newWidth/newHeight;
		
		float newDefaultScaleX2 = (transform.localScale.y*DefaultScreenWidth)/DefaultScreenHeight*newHeight/newWidth;
		float newDefaultScaleY2 = (transform.localScale.y*DefaultScreenHeight)/DefaultScreenWidth*newHeight/newWidth;
		if (MultiresScale) {
			// Without maintainAspectRation only x is widened; with it y gets the same factor,
			// keeping the sprite's proportions.
			if (!maintainAspectRation) {
				transform.localScale = new Vector3(newDefaultScaleX1, transform.localScale.y, transform.localScale.z);
			} else {
				transform.localScale = new Vector3(newDefaultScaleX1, newDefaultScaleY, transform.localScale.z);
			}
		}
			
		if (MultiresPosition) {
			// Only the local x position is scaled by the factor; y and z are kept.
			float x = transform.localPosition.x*DefaultScreenHeight/DefaultScreenWidth*newWidth/newHeight;
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
