/*
 * Drives a download progress bar: setting progress caps it at 1, crops the bar sprite to that
 * fraction, sizes the fill container (at most 388 wide), moves the light sprite to the fill's
 * right end and writes a truncated percentage.
 */
using UnityEngine;

public class DownloadBar : MonoBehaviour 
{
	[SerializeField] private Sprite _bar;
	[SerializeField] private UIContainer _container;
	[SerializeField] private Sprite _light;
	
	[SerializeField] private NativeTextSprite _percent;
	[SerializeField] private NativeTextSprite _mb;
	
	float _progress;


	public float progress
	{
		get
		{
			return _progress;
		}

		set
		{
			if(value > 1)
				value = 1;
			
			_progress = value;
			
			_bar.meshWrapper.Part = new Rect(0,0,value,1);
			
			//size x
			float size = _bar.meshWrapper.Size.x * value - 10;
			if(size > 388)
				size = 388;
			
			_container.rectangle.Size = new Vector2(size, 21);
			_container.transform.localPosition = new Vector3(-194 + size / 2, 0, -5);
			
			_light.transform.localPosition = new Vector3(-224 + size, 1, -4);
			
			//light part
			float restWidth =  -147 - _light.transform.localPosition.x;
					
			// restWidth is 77 - size; e.g. size 27 puts the light at -197, so its crop starts at
			// 50/98 ≈ 0.51, while any size of 77 or more gives 0.
			float light_part_x = restWidth < 0 ? 0 : restWidth / 98;
			
			_light.meshWrapper.Part = new Rect(light_part_x, 0, 1, 1);
				
			
			
			_percent.text = ((int)(value * 100)) + "%";
		}
	}
		
	public void SetLoadingSize(float downloadedKB, int totalKB)
	{
		_mb.text = KBToMB(downloadedKB) + "MB/" + KBToMB(totalKB) + "MB";
	}
	
	int KBToMB(float kb)
	{
		// Integer division truncates, so 1500 KB shows as 1 MB.
		return (int)kb / 1024;
	}
}
