/*
 * Shows one pet's 3D model at a time and lets the player select or deselect it. UpdatePet3DModel
 * hides the previous pet's model, then either reuses a cached instance for the pet's ID or creates
 * one posed like bestviewformodel, and refreshes the buttons. Clicks toggle the session's
 * SelectPetId between the shown pet and 0, then call HeroSelect's UpDateSelectPet through the
 * delegate bound in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagePet3DModel : MonoBehaviour {

    public GameObject selectBtn;
	public UISprite selectedSprite;

	public GameObject petmodel;
	public GameObject bestviewformodel;

	public GameObject selectBtn2;
	public UILabel selectBtn2Label;

	PetsModel onshowpet;

	/// <summary>
	/// Keeps one model instance per pet ID, so switching back to a pet reactivates its model
	/// instead of instantiating it again. The map is created in Start, so model creation is skipped
	/// if UpdatePet3DModel runs before Start.
	/// </summary>
	private Dictionary<int,GameObject> petmodelMap;

	public delegate void ChangeSelectedPet();

	private ChangeSelectedPet myDelegate;

	// Use this for initialization
	void Start () {
		petmodelMap = new Dictionary<int, GameObject> ();

		UIEventListener.Get (selectBtn).onClick = click;
		UIEventListener.Get (selectBtn2).onClick = click;

		myDelegate = HeroSelect.getInstance ().UpDateSelectPet;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void UpdatePet3DModel(PetsModel pet){
		if (onshowpet != null) {
			PetsModel oldpet = onshowpet;
			GameObject oldself;

			petmodelMap.TryGetValue(oldpet.ID, out oldself);

			if(oldself != null){
				oldself.SetActive (false);
			}
		}

		this.onshowpet = pet;

		PetsModelRemote remote = pet;

		// Both select buttons are hidden while the remote reports the model as in store.
		if (remote.IsModelInStore ()) {
			selectBtn.SetActive(false);
			selectBtn2.SetActive(false);

		}else{
			selectBtn2.SetActive (true);
			selectBtn.SetActive (true);
		}

		if (petmodelMap != null) {
			GameObject petgo;
			petmodelMap.TryGetValue(onshowpet.ID, out petgo);
			if(petgo != null){
				petgo.SetActive(true);
			}else{
				
				GameObject go = GameAssetPool.GetInstance ().GetPrefab (remote.GetTittle (), remote.GetPrefabPath ());



				Transform obj = GameObjectUtil.InstantiateObject (go.transform);
				obj.transform.parent = petmodel.transform;

				// The clone stays inactive while its layer and pose are copied from petmodel and
				// bestviewformodel, and is shown only once it is placed.
				obj.gameObject.SetActive (false);
				int layer = petmodel.layer;
                obj.gameObject.layer = layer;
				obj.transform.localPosition = bestviewformodel.transform.localPosition;
				obj.transform.localRotation = bestviewformodel.transform.localRotation;
				obj.transform.localScale = bestviewformodel.transform.localScale;
				GameObjectUtil.CopyParentLayerToChildren (obj);

				obj.gameObject.SetActive (true);
				petmodelMap.Add (onshowpet.ID, obj.gameObject);
			}

		}
		updateSelectBtn (pet);
	}

	private void updateSelectBtn(PetsModel pet){
		if (pet.ID == PlayerSession.getInstance ().SelectPetId) {
			selectBtn2Label.text = "已上场";
				
			selectedSprite.gameObject.SetActive(true);
		} else {
			selectBtn2Label.text = "召 唤";
			selectedSprite.gameObject.SetActive(false);
		}
	}

	private void click(GameObject go){

		// Tapping the shown pet when it is already selected stores 0, which ManagePetInGamePlay
		// treats as no pet.
		if(PlayerSession.getInstance().SelectPetId == onshowpet.ID){
			PlayerSession.getInstance().SavePetId(0);
		}else {
			
			PlayerSession.getInstance().SavePetId(onshowpet.ID);
		}

		updateSelectBtn (onshowpet);


		myDelegate ();

	}

}
