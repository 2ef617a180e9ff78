/*
 * Callback that receives its parameters as one string.
 */
using UnityEngine;

public interface IAidCallback{
		void CallbackAction(string iJsonParameters);
}
