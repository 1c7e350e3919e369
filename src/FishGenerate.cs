/*
 * Fills the scene with fish at start: units copies of each of five prefabs, all under
 * HaerarchyParent, which makes 200 with the default of 40. Names run FishN, with one counter
 * starting at 5 and shared by all five loops, so 40 per prefab gives Fish5 through Fish204. Each
 * fish gets a random local position in the same area that Fish.FreeFish uses for respawns. The
 * Fish0 to Fish4 fields keep only the last instance from each loop.
 */
using UnityEngine;

public class FishGenerate : MonoBehaviour 
{
public GameObject fishPrefab0;
public GameObject fishPrefab1; 
public GameObject fishPrefab2; 
public GameObject fishPrefab3; 
public GameObject fishPrefab4; 
GameObject Fish0;
GameObject Fish1;
GameObject Fish2;
GameObject Fish3;
GameObject Fish4;
public GameObject HaerarchyParent;
/// <summary>
/// Static and public, so other code can change it before Start reads it. The count applies to each
/// prefab.
/// </summary>
public static int units = 40;

void Start()
 {  
        float limX=4.5f;
        float limty=-6;
        float limby=-226.37f;
        float fixY=-12.2f;

        // A single counter across all loops keeps every name in one spawn unique.
        int id=5;

   for(int i=0;i<units;i++)
    {
        float randomPositionX = Random.Range(-limX,limX);
        // The y range is given high to low, but Random.Range still returns a value between -226.37
        // and -6.
        float randomPositiony = Random.Range(limty,limby);

        Fish0 = Instantiate(fishPrefab0); 
        Fish0.name="Fish"+id;
        id++;
        // The parent is set before localPosition, so the position is relative to HaerarchyParent.
        Fish0.transform.parent = HaerarchyParent.transform; 
        Fish0.transform.localPosition=new Vector3(randomPositionX,randomPositiony,fixY);    
    }

    for(int i=0;i<units;i++)
    {
        float randomPositionX = Random.Range(-limX,limX);
        float randomPositiony = Random.Range(limty,limby);

        Fish1 = Instantiate(fishPrefab1);
        Fish1.name="Fish"+id;
        id++; 
        Fish1.transform.parent = HaerarchyParent.transform; 
        Fish1.transform.localPosition=new Vector3(randomPositionX,randomPositiony,fixY);    
     }

    for(int i=0;i<units;i++)
     {
        float randomPositionX = Random.Range(-limX,limX);
        float randomPositiony = Random.Range(limty,limby);

        Fish2 = Instantiate(fishPrefab2); 
        Fish2.name="Fish"+id;
        id++;
        Fish2.transform.parent = HaerarchyParent.transform; 
        Fish2.transform.localPosition=new Vector3(randomPositionX,randomPositiony,fixY);    
     }

     for(int i=0;i<units;i++)
      {
        float randomPositionX = Random.Range(-limX,limX);
        float randomPositiony = Random.Range(limty,limby);

        Fish3 = Instantiate(fishPrefab3);
        Fish3.name="Fish"+id;
        id++; 
        Fish3.transform.parent = HaerarchyParent.transform; 
        Fish3.transform.localPosition=new Vector3(randomPositionX,randomPositiony,fixY);    
      }

    for(int i=0;i<units;i++)
      {

        float randomPositionX = Random.Range(-limX,limX);
        float randomPositiony = Random.Range(limty,limby);

        Fish4 = Instantiate(fishPrefab4);
        Fish4.name="Fish"+id;
        id++; 
        Fish4.transform.parent = HaerarchyParent.transform;
        Fish4.transform.localPosition=new Vector3(randomPositionX,randomPositiony,fixY);    
      }


  }
}
