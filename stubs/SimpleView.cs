// Stand-in for the logo mask view (com.lt.simpleimage.SimpleView), an Android view that can't be shown here: Show and Hide are logged.
using UnityEngine;
using android.app;
using android.view;

namespace com.lt.simpleimage
{
	public class SimpleView
	{
		public SimpleView (Activity activity)
		{
		}

		public void Show (Window window)
		{
			Debug.Log ("SimpleView Show");
		}

		public void Hide (Window window)
		{
			Debug.Log ("SimpleView Hide");
		}
	}
}
