/*
 * Rebuilds a grid of pet buttons every time the object is enabled. It destroys the existing
 * children, then a coroutine instantiates one prefab per configured pet and fills it through
 * PetsUI.UpdateUI before the UIGrid repositions them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagePetsUI : MonoBehaviour {
	
	public GameObject petBtnPrefab;
	
	public static ManagePetsUI _instance;
	
	void Awake () {
		_instance=this;
	}
	
	void OnEnable () {
		GameObjectUtil.DestroyChildren(this.transform);
		UpdatePetsUI();
	}
	
	
	
	private void UpdatePetsUI(){
		
		List<PetsModel> list = ConfigContext.GetInstance().GetPetsModelList();
		// The coroutine is started by name, so this string must match the UpdateUI method.
		StartCoroutine("UpdateUI", list);

	}
	
	IEnumerator UpdateUI(List<PetsModel> modelList)  
    {
        foreach (PetsModel pet in modelList)  
        {  
            GameObject go = CreatePrefab();  
            if (go != null)  
            {  
                go.transform.parent = this.transform;  
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
					
                go.GetComponent<PetsUI>().UpdateUI(pet);  

                // Yields one frame per button, so ten pets take ten frames before Reposition lays
                // them out.
                yield return null;  
            }
		}  
		
		
		GetComponent<UIGrid>().Reposition();
        yield return null;
    }
	
	private GameObject CreatePrefab()  
    {  
        GameObject go = Instantiate(petBtnPrefab) as GameObject;  
  
        return go;  
    }  
	
	
}
