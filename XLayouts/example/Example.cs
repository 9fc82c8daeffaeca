// The kit on the engine stand-in: a landscape list of items of different widths, and a nine-slice mesh.
// Run: dotnet run XLayouts/example/Example.cs
#:project ../XLayouts.csproj
using System;
using UnityEngine;

var listObject = new GameObject("List");
var list = listObject.AddComponent<UILandscapeList>();
list.rectangle.Size = new Vector2(200, 50);
foreach (var width in new[] { 40f, 60f, 120f, 80f })
{
	var item = new GameObject("Item" + width).AddComponent<Item>();
	item.width = width;
	list.container.AddItem(item);
	Console.WriteLine($"item {width} wide at x {item.transform.localPosition.x}");
}

var panel = new GameObject("Panel").AddComponent<Rect9Mesh>();
panel.SetSize(100, 60);
panel.boarder = new Vector2(10, 10);
var v = panel.mesh.vertices;
Console.WriteLine($"nine-slice corners {v[0]} {v[3]} {v[12]} {v[15]}");

class Item : UIContainerItem
{
	public float width;
	public override Vector2 size => new Vector2(width, 50);
}
