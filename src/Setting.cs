using UnityEngine;

public class Setting : MonoBehaviour {

		/// <summary>
		/// NGUI checkboxes are assigned in the inspector; nothing here reads or saves them.
		/// </summary>
		public UICheckbox tutorial;
		public UICheckbox sound;
		public UICheckbox music;
	
		void Start () {
			
		}
		

// Update is called once per frame
		void Update () {
		
	}
}
