/*
 * Tests of the XLayouts UI kit that check layout arithmetic, mesh building, text wrapping, camera
 * fitting and touch dispatch against exact numbers. Each test builds its objects through Make,
 * which records the parentless ones in made so that Dispose can destroy them and restore the
 * screen size and mouse button the tests change. Touch tests first call MakeCamera with an 854 by
 * 480 screen. They then drive the mouse with Press, Drag and Release, and each of these runs one
 * engine frame so the input is handled before the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLayouts;
using Xunit;

// The engine stand-in is one static world, so tests that run it do not run beside other tests.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

// The UI kit (002) on the engine stand-in. Touches are the mouse, pressed through Input, at world points of a
// Camera2D whose design size is the screen's, so one screen pixel is one world unit around the camera.
[Collection("Engine")]
public class XLayoutsTests : IDisposable
{
	private readonly List<GameObject> made = new List<GameObject>();
	/// <summary>
	/// The screen size is captured when the test class is constructed, so Dispose can put back
	/// whatever a camera test set.
	/// </summary>
	private readonly int screenWidth = Screen.width, screenHeight = Screen.height;

	public void Dispose()
	{
		Screen.width = screenWidth;
		Screen.height = screenHeight;
		// Releasing the button keeps the next test from starting with the mouse still held.
		Input.Release(KeyCode.Mouse0);
		// Only root objects are listed, so their children are destroyed along with them.
		foreach (var g in made) UnityEngine.Object.DestroyImmediate(g);
		TouchManager.Quit();
	}

	private T Make<T>(string name, float z = 0, GameObject parent = null) where T : Component
	{
		var g = new GameObject(name);
		// A child is not recorded, because destroying its root removes it too.
		if (parent == null) made.Add(g); else g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(0, 0, z);
		return g.AddComponent<T>();
	}

	/// <summary>
	/// The design size is always 854 by 480, and the screen size decides which of the two
	/// dimensions DoFit keeps.
	/// </summary>
	private Camera2D MakeCamera(int screenWidth, int screenHeight)
	{
		Screen.width = screenWidth;
		Screen.height = screenHeight;
		var camera = Make<Camera2D>("Camera2D", -100);
		camera.width = 854;
		camera.height = 480;
		camera.DoFit();
		return camera;
	}

	/// <summary>
	/// Offsets are taken from the screen centre. With an 854 by 480 screen, one offset unit lands
	/// on one world unit around the camera.
	/// </summary>
	private static void Mouse(float x, float y) => Input.mousePosition = new Vector3(Screen.width / 2f + x, Screen.height / 2f + y, 0);
	private static void Press(float x, float y) { Mouse(x, y); Input.Press(KeyCode.Mouse0); EngineHost.RunFrame(); }
	private static void Drag(float x, float y) { Mouse(x, y); EngineHost.RunFrame(); }
	private static void Release(float x, float y) { Mouse(x, y); Input.Release(KeyCode.Mouse0); EngineHost.RunFrame(); }

	private XItem Item(BaseLayout layout, float width, float height)
	{
		var item = Make<XItem>("Item", 0, layout.gameObject);
		item.localSize = new Vector2(width, height);
		layout.AddItem(item);
		return item;
	}

	private class ListItem : UIContainerItem
	{
		public float width;
		/// <summary>
		/// The height is fixed at 50 and only the width varies, so list positions depend on width
		/// alone.
		/// </summary>
		public override Vector2 size => new Vector2(width, 50);
	}

	[Fact]
	public void LinearLayoutPlacesItemsInARowWithGapsAndSizesItself()
	{
		var layout = Make<XLandscapeLinearLayout>("Row");
		layout.interval = 10;
		var wide = Item(layout, 100, 60);
		var narrow = Item(layout, 50, 40);

		// The interval pads both ends as well as the gap: 10+100+10+50+10 = 180 wide, and the
		// height is the taller item's 60. The row's left edge is at -90, so wide is centred at
		// -90+10+50 = -30 and narrow at 30+25 = 55.
		Assert.Equal(new Vector2(180, 60), layout.selfItem.localSize);
		Assert.Equal(-30f, wide.transform.localPosition.x);
		Assert.Equal(55f, narrow.transform.localPosition.x);
	}

	[Fact]
	public void GridLayoutFillsRowsOfColumnCountCellsFromTheTopLeft()
	{
		var grid = Make<XGridLayout>("Grid");
		grid.columnCount = 2;
		grid.interval = new Vector2(10, 5);
		var items = Enumerable.Range(0, 5).Select(i => Item(grid, 100, 40)).ToArray();

		// There are three rows of two cells, with gaps at the edges too: 2·100+3·10 = 230 and
		// 3·40+4·5 = 140. Item 0 is centred at x = -115+10+50 = -55 and y = 70-5-20 = 45. Item 4
		// is two rows lower, at y = 45-2·45 = -45.
		Assert.Equal(new Vector2(230, 140), grid.selfItem.localSize);
		Assert.Equal(new Vector3(-55, 45, 0), items[0].transform.localPosition);
		Assert.Equal(new Vector3(55, 45, 0), items[1].transform.localPosition);
		Assert.Equal(new Vector3(-55, -45, 0), items[4].transform.localPosition);
	}

	[Fact]
	public void RemovingAnItemWithoutLayoutLeavesTheOthersInPlaceAndHandsItToTheListeners()
	{
		var grid = Make<XGridLayout>("Grid");
		var items = Enumerable.Range(0, 3).Select(i => Item(grid, 100, 40)).ToArray();
		var removed = new List<XItem>();
		grid.delegateOnChildRemoved += removed.Add;

		// Passing false skips the relayout, so items[1] stays where it was while the indices still
		// shift down.
		grid.RemoveItem(items[0], false);
		Assert.Equal(0f, items[1].transform.localPosition.x);
		Assert.Equal(1, grid.IndexOf(items[2]));

		// Removing items[0] a second time adds nothing to removed, which the expected list of
		// three items shows.
		grid.RemoveItem(items[0]);
		grid.Clear();
		Assert.Equal(new[] { items[0], items[1], items[2] }, removed);
		Assert.Equal(0, grid.count);
		Assert.Equal(Vector2.zero, grid.selfItem.localSize);
	}

	[Fact]
	public void PortraitScrollFocusesAGridRowByTheRowHeightAndGap()
	{
		var view = new GameObject("View");
		made.Add(view);
		// The object stays inactive until its size and content are set, so the scroll's
		// enable-time callbacks see them.
		view.SetActive(false);
		var scroll = view.AddComponent<XPortraitScroll>();
		scroll.localSize = new Vector2(100, 400);
		var grid = Make<XGridLayout>("Content", 0, view);
		grid.columnCount = 1;
		grid.interval = new Vector2(0, 20);
		for (int i = 0; i < 10; i++) Item(grid, 100, 80);
		scroll.content = grid.selfItem;
		view.SetActive(true);

		scroll.FocusItemToIndex(5, 2);

		// The height is 10·80 + 11·20 = 1020, which leaves 1020-400 = 620 of scroll range.
		// Focusing index 5 with 2 puts the content offset at (5-2)·(80+20) = 300, so progress is
		// 300/620.
		Assert.Equal(1020f, grid.selfItem.localSize.y);
		Assert.Equal(300f / 620f, scroll.progress, 4);
	}

	[Fact]
	public void LandscapeListLaysItemsFromTheViewsLeftEdgeAndScrollsByProgress()
	{
		var list = Make<UILandscapeList>("List");
		list.rectangle.Size = new Vector2(200, 50);
		var items = new[] { 40f, 60f, 120f, 80f }.Select(w =>
		{
			var item = Make<ListItem>("Item");
			item.width = w;
			list.container.AddItem(item);
			return item;
		}).ToArray();

		// The items start at the view's left edge of -100 with no gaps: 40 wide is centred at -80,
		// then -30, 60 and 160. The content is 300 wide, so the range is 100, and progress 0.5
		// moves the assembly by -50.
		Assert.Equal(new[] { -80f, -30f, 60f, 160f }, items.Select(i => i.transform.localPosition.x));
		list.progress = 0.5f;
		Assert.Equal(-50f, list.assemblyLocalPosition.x);
	}

	[Fact]
	public void RectMeshIsACentredQuadWithTopLeftUVsFlipped()
	{
		var quad = Make<RectMesh>("Quad");
		quad.SetSize(100, 50);
		quad.SetUV(.1f, .2f, .3f, .4f);

		Assert.Equal(new[] { new Vector3(-50, -25, 0), new Vector3(50, -25, 0), new Vector3(50, 25, 0), new Vector3(-50, 25, 0) }, quad.mesh.vertices);
		// SetUV takes x, y, width and height with y measured from the top. U runs from .1 to .1+.3
		// = .4, and V runs from 1-.2-.4 = .4 up to 1-.2 = .8.
		Assert.Equal(new[] { new Vector2(.1f, .4f), new Vector2(.4f, .4f), new Vector2(.4f, .8f), new Vector2(.1f, .8f) }, quad.mesh.uv);
		Assert.Equal(new[] { 0, 3, 1, 1, 3, 2 }, quad.mesh.triangles);
	}

	[Fact]
	public void NineSliceKeepsItsBordersAndAClearedOneHasNoNaNUVs()
	{
		var panel = Make<Rect9Mesh>("Panel");
		panel.SetSize(100, 60);
		panel.boarder = new Vector2(10, 10);
		panel.SetUV(0, 0, .5f, .5f);

		var v = panel.mesh.vertices;
		// The border stays 10 units wide on each side, whatever the size of the centre cells.
		Assert.Equal(new[] { -50f, -40f, 40f, 50f }, v.Take(4).Select(p => p.x));
		Assert.Equal(new[] { -30f, -20f, 20f, 30f }, new[] { v[0].y, v[4].y, v[8].y, v[12].y });
		// The UV border scales with the region: 10/100 of the .5 width gives .05.
		Assert.Equal(new[] { 0f, .05f, .45f, .5f }, panel.mesh.uv.Take(4).Select(p => p.x), new FloatEq());
		// Nine cells of two triangles each.
		Assert.Equal(18, panel.mesh.triangles.Length / 3);

		// Sprite9.SetImageRegionToNull
		panel.SetSize(0, 0);
		// With a zero size and a zero region, the border-to-size ratio has nothing to divide by.
		// The check expects every UV to be (0,1) instead.
		panel.SetUV(0, 0, 0, 0);
		Assert.All(panel.mesh.uv, p => Assert.Equal(new Vector2(0, 1), p));
	}

	private class FloatEq : IEqualityComparer<float>
	{
		public bool Equals(float a, float b) => Math.Abs(a - b) < 1e-5f;
		/// <summary>
		/// A constant hash sends every value to Equals, so the tolerance check is what decides
		/// equality.
		/// </summary>
		public int GetHashCode(float f) => 0;
	}

	[Fact]
	public void NativeTextWrapsWholeWordsAtTheWidthLimit()
	{
		// The stand-in font advances 10 units per glyph.
		var label = Make<NativeTextSprite>("Label");
		label.font = new Font();

		// At 10 units a glyph, "aaaa bbbb" is 90 and fits within 100, but adding " cccc" would
		// make it 140, so the text wraps.
		label.SetTextWithLimitWidth("aaaa bbbb cccc", 100);

		Assert.Equal("aaaa bbbb" + Environment.NewLine + "cccc", label.text);
		Assert.Equal(90f, label.CalculateWidth(0, 9));

		// A word wider than the line is broken by character, and the next word still follows a blank.
		label.SetTextWithLimitWidth("aaaaaaaaaaaaa bb", 100);
		Assert.Equal("aaaaaaaaaa" + Environment.NewLine + "aaa bb", label.text);
	}

	[Fact]
	public void Camera2DKeepsTheDesignWidthOnNarrowerScreensAndTheHeightOnWiderOnes()
	{
		var camera = MakeCamera(1024, 768);
		// 1024/768 is narrower than 854/480, so the width is kept: 854/(4/3)/2 = 320.25.
		Assert.Equal(320.25f, camera.camera.orthographicSize, 3);
		Assert.Equal(4f / 3, camera.camera.aspect, 4);

		Screen.width = 2000;
		camera.DoFit();
		// 2000/768 is wider than the design, so the half height of 240 is kept.
		Assert.Equal(240f, camera.camera.orthographicSize);
		// The design's top-left corner is fitted to the wider screen's edge, its height kept.
		Vector3 corner = camera.FitPosition(new Vector3(-427, 240, 0));
		// The view's half width is 240·2000/768 = 625, so the corner moves out to -625.
		Assert.Equal(-240f * 2000 / 768, corner.x, 2);
		Assert.Equal(240f, corner.y);
	}

	[Fact]
	public void SpriteShowsAWholeTextureRegionAndKeepsItsShaderAcrossRegions()
	{
		Shader plain = Shader.Find("Plain"), grey = Shader.Find("Grey");
		var texture = new Texture2D(64, 32);
		var first = ScriptableObject.CreateInstance<TextureRegion>();
		first.Init(texture, plain, grey);
		var sprite = Sprite.CreateSprite(first);
		made.Add(sprite.gameObject);

		Assert.Equal(new Vector2(64, 32), sprite.rectangle.Size);
		Assert.Same(texture, sprite.texture);
		// Init gave the region the Grey shader, so the switch by name succeeds.
		Assert.True(sprite.ChangeShaderTo("Grey"));

		var second = ScriptableObject.CreateInstance<TextureRegion>();
		second.Init(new Texture2D(16, 16), plain, grey);
		sprite.SetImageRegion(second);
		// The shader chosen on the sprite survives a region change when the new region also offers
		// it.
		Assert.Same(grey, sprite.shader);

		var bare = ScriptableObject.CreateInstance<TextureRegion>();
		bare.Init(texture);
		sprite.SetImageRegion(bare);
		// A region initialised with only a texture still leaves the sprite with a shader.
		Assert.NotNull(sprite.shader);
	}

	[Fact]
	public void AClickOnATouchableReachesItsHandlerOnlyWhenReleasedOverIt()
	{
		MakeCamera(854, 480);
		var button = Make<TouchableObject>("Button");
		button.rectangle.Size = new Vector2(100, 50);
		int downs = 0, clicks = 0;
		button.SetDownEvent(delegate { downs++; });
		button.SetClickEvent(delegate { clicks++; });

		Press(10, 10);
		Release(12, 10);
		Press(10, 10);
		// The button is 100 wide around the centre, so a release at x = 200 is outside it. The
		// down still fires, but there is no click.
		Release(200, 10);

		Assert.Equal(2, downs);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void APressStopsAtTheNearestTouchableThatClaimsIt()
	{
		MakeCamera(854, 480);
		var list = Make<TouchableObject>("List", 0);
		list.rectangle.Size = new Vector2(400, 100);
		var row = Make<TouchableObject>("Row", -1);
		row.rectangle.Size = new Vector2(100, 50);
		var mask = Make<TouchableObject>("Mask", -2);
		mask.rectangle.Size = new Vector2(854, 480);
		var log = new List<string>();
		list.SetDownEvent(() => { log.Add("list"); return false; });
		row.SetDownEvent(() => log.Add("row"));
		// The camera sits at z = -100, so a lower z is nearer. A down handler returning true stops
		// the press, and false lets it go on to farther objects.
		mask.SetDownEvent(() => { log.Add("mask"); return true; });

		Press(0, 0);
		Release(0, 0);
		mask.isTouchAble = false;
		Press(0, 0);
		Release(0, 0);

		// The first press stops at mask. Once mask is untouchable, the press goes to row, whose
		// handler returns nothing, and then on to list.
		Assert.Equal(new[] { "mask", "row", "list" }, log);
	}

	[Fact]
	public void NotifyUpFromADraggingListReleasesTheRowWithoutAClick()
	{
		MakeCamera(854, 480);
		var list = Make<TouchableObject>("List", 0);
		list.rectangle.Size = new Vector2(400, 100);
		var row = Make<TouchableObject>("Row", -1);
		row.rectangle.Size = new Vector2(100, 50);
		int ups = 0, clicks = 0;
		row.SetUpEvent(() => ups++);
		row.SetClickEvent(() => clicks++);
		// Moving the list releases the row by hand. The real release that follows then gives
		// neither a click nor a second up.
		list.SetMoveEvent(w => row.NotifyUp(w));

		Press(0, 0);
		Drag(20, 0);
		Release(20, 0);

		Assert.Equal(1, ups);
		Assert.Equal(0, clicks);
	}

	[Fact]
	public void ADraggedLandscapeScrollFollowsTheFingerAndAFlingPastTheEndSpringsBack()
	{
		MakeCamera(854, 480);
		var view = new GameObject("Scroll");
		made.Add(view);
		view.SetActive(false);
		var scroll = view.AddComponent<XLandscapeScroll>();
		scroll.localSize = new Vector2(400, 100);
		var touch = view.AddComponent<UILandscapeListTouch>();
		view.GetComponent<Rectangle>().Size = scroll.localSize;
		scroll.content = Make<XItem>("Content", 0, view);
		scroll.content.localSize = new Vector2(1000, 100);
		view.SetActive(true);
		int moveStarts = 0;
		touch.delegateOnMoveStart += w => moveStarts++;

		Press(100, 0);
		for (int i = 1; i <= 5; i++) Drag(100 - 40 * i, 0);
		// Five drags of 40 take the finger 200 to the left, and the content's left margin follows
		// it exactly.
		Assert.Equal(-200f, scroll.contentleftMargin, 3);

		Release(-100, 0);
		float most = 0;
		for (int frame = 0; frame < 120; frame++)
		{
			EngineHost.RunFrame();
			// The peak progress is tracked because the fling carries past the end before springing
			// back.
			most = Math.Max(most, scroll.progress);
		}

		// Five drag frames give only one move start.
		Assert.Equal(1, moveStarts);
		Assert.True(most > 1.05f, "overshoot " + most);
		// With 1000 of content in a 400 view, progress 1 is the right end of the 600 of range,
		// where the spring settles.
		Assert.Equal(1f, scroll.progress, 4);
	}
}
