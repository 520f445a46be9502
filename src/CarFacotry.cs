/*
 * Loads car prefabs from Resources and builds scene objects from them. LoadCar caches each prefab
 * by name, CreateViewCar places a display copy with a blob shadow, and CreateRaceCar puts a
 * painted copy inside a scaled wrapper that gets the driving component. The shadow projector
 * prefab is also loaded once and reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarFacotry
{
    /// <summary>
    /// Keyed by name alone, so a name that is already cached is returned whatever path is passed. A
    /// null entry, left by a failed load or a destroyed prefab, is loaded again.
    /// </summary>
    private static Dictionary<string, GameObject> loadedCars = new Dictionary<string, GameObject>();
    
    private const string PATH_VIEW = "Prefab/Vehicles/";
    private const string PATH_RACE = "Prefab/VehiclesRace/";
    private const string PATH_TRAFFIC = "Prefab/Traffic/";

    /// <summary>
    /// One projector height per car id. SetupShadow indexes it directly, so index must lie in 0-15.
    /// </summary>
    public static readonly float[] shadow_positions = new float[]{8.5f,9.3f,9.0f,9.0f,9.0f,9.0f,9.0f, 
        9.0f,9.0f,9.0f,9.3f,9.0f,9.0f,9.1f,9.0f,9.5f};
    static GameObject shadowProjector = null;
    static Vector3 raceCarScale = new Vector3(0.75f,0.75f,0.75f);
	
    public static GameObject LoadCar(string name, string path)
    {
        GameObject car = null;

        if (loadedCars.ContainsKey(name))
        {
            car = loadedCars[name];
            if (car != null)
            {
                return car;
            }
        }

        path = path + name;
        car = Resources.Load(path) as GameObject;
        loadedCars[name] = car;
        if (car == null)
        {
            Debug.Log("LoadCar can not find:" + name);
        }
        return car;
    }

    public static void SetupShadow(Transform carTransform,int index)
    {
        if (shadowProjector == null)
        {
            shadowProjector = Resources.Load("Projectors/BlobShadowProjector") as GameObject;
        }

        // Each car gets its own projector as a child, and the 90 degree X rotation turns the
        // projector's forward axis down onto the ground.
        GameObject shadow = GameObject.Instantiate(shadowProjector) as GameObject;
        Transform ct = shadow.transform;
        ct.parent = carTransform;
        ct.localScale = Vector3.one;
        ct.localPosition = new Vector3(0.0f, shadow_positions[index], 0.0f);
        ct.localEulerAngles = new Vector3(90, 0, 0);
    }
    
    public static GameObject CreateViewCar(string name, Vector3 position, Quaternion rotation)
    {
        GameObject prefab = LoadCar(name, PATH_VIEW);

        if(prefab != null)
        {
			// position is a copy, so forcing y to 0.05 changes only this spawn. The shadow height
			// is chosen by the current car id, not by name.
			position.y=0.05f;
            GameObject carObj = GameObject.Instantiate(prefab, position, rotation) as GameObject;
            SetupShadow(carObj.transform,CarInfoManager.CurrentCarId());
            return carObj;
        }

        return null;
    }

    public static GameObject CreateRaceCar(String name, Vector3 position, Quaternion rotation,PaintInfo paint,bool autoDriver)
    {
        GameObject prefab = null;
        prefab = LoadCar(name, PATH_VIEW);

        if (prefab != null)
        {
            GameObject car = CreateCarImp(prefab, position, rotation, (int)(GameLayer.Vehicle), paint);
            if (autoDriver) car.AddComponent<WMCar_AI>(); else car.AddComponent<WMCar>();
            return car;
        }

        return null;
    }

    public static void RelleaseAll(){
       
    }

    private static GameObject CreateCarImp(GameObject prefab, Vector3 position, Quaternion rotation,
        int layer,PaintInfo paint)
    {
        // The car is parented under a new object of the same name and pose. Only the wrapper gets
        // the layer and the 0.75 scale, which shrinks the car about its own origin. Callers
        // receive the wrapper.
        GameObject carObj = GameObject.Instantiate(prefab, position, rotation) as GameObject;
        MaterialFactory.SetupForView(carObj, paint);

        GameObject wrapper = new GameObject(carObj.name);
        wrapper.transform.position = position;
        wrapper.transform.rotation = rotation;

        carObj.transform.parent = wrapper.transform;
        wrapper.layer = layer;
        wrapper.transform.localScale = raceCarScale;
        return wrapper;
    }
}
