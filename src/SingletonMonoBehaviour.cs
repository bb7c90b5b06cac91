/*
 * On first access, finds an active object of type T in the scene and caches it. If there is none,
 * it logs an error and returns null, and the next access searches again.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (SingletonMonoBehaviour<T>.instance == null)
			{
				SingletonMonoBehaviour<T>.instance = (T)Object.FindObjectOfType(typeof(T));
				
				if (SingletonMonoBehaviour<T>.instance == null)
				{
					Debug.LogError(typeof(T) + "is nothing");
				}
			}
			
			return SingletonMonoBehaviour<T>.instance;
		}
	}
}
