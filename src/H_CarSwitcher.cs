/*
 * Builds the player's car at Awake from the saved selections. It loads and instantiates the car
 * root from Resources, then moves weaponHolder onto that car's holder point. After that it
 * attaches the gun and rocket prefabs under weaponHolder at its origin.
 */
using UnityEngine;

public class H_CarSwitcher : MonoBehaviour
{
	public Transform weaponHolder;
    public H_CarSwitcher() { }

	void Awake(){
		// 切换车模型、车炮、车火箭
		Object carPrefab = Resources.Load("Highway/Car_"+(GameController.carType+1)+"_Root");
		// A missing prefab leaves weaponHolder where it was, and the weapon loads below still run.
		if(carPrefab!= null){
			GameObject carGo = Instantiate(carPrefab) as GameObject;
			if(null != carGo){
				carGo.SetActiveRecursively(true);
				P_WeaponHolderPointGetter getter = carGo.GetComponent<P_WeaponHolderPointGetter>();
				// weaponHolder gets a zero local position and rotation, so it sits exactly on the
				// holder point.
				weaponHolder.parent = getter.holderPoint;
				weaponHolder.localPosition = Vector3.zero;
				weaponHolder.localRotation = Quaternion.identity;
			}
		}
		
		carPrefab = Resources.Load("Highway/gun"+(GameController.gunType+1)+"_point");
		if(carPrefab != null){
			GameObject gunGo = Instantiate(carPrefab) as GameObject;
			if(null != gunGo){
				gunGo.SetActiveRecursively(true);
				gunGo.transform.parent = weaponHolder;
				gunGo.transform.localPosition = Vector3.zero;
			}
		}
		
		carPrefab = Resources.Load("Highway/rocket"+(GameController.rocketType+1)+"_Point");
		if(carPrefab != null){
			GameObject rocketGo = Instantiate(carPrefab) as GameObject;
			if(null != rocketGo){
				rocketGo.SetActiveRecursively(true);
				rocketGo.transform.parent = weaponHolder;
				rocketGo.transform.localPosition = Vector3.zero;
			}
		}
		
	}
}
