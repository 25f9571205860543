/*
 * Starts the Soomla store with the game's StoreAssets. The initialized callback, which is empty,
 * is registered before Initialize so it is in place when the store reports back.
 */
using UnityEngine;

using Soomla.Store;

namespace Soomla {
	public class InitializeSoomla : MonoBehaviour {

		public InitializeSoomla() {
		}
		
		public void Start() {

			StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;

			 
			SoomlaStore.Initialize(new StoreAssets());
		}

		public void OnSoomlaStoreInitialized() {
		}
	}
}
