/*
 * Component whose methods all have empty bodies, so adding it changes no behavior.
 */
using UnityEngine;

public class PreLoading : MonoBehaviour
{
	bool _loadingNotice = false;
	void Awake()
	{
		
	}

    public void showObj(int idx)
    {

    }

    public void loadedSvrList()
    { 

    }

	void Update()
	{
		
	}
}
