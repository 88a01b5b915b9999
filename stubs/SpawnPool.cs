// Stand-in for SpawnPool, a third-party object pool: Despawn puts an object back by
// deactivating it.
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
	public void Despawn(Transform instance)
	{
		instance.gameObject.SetActive(false);
	}
}
