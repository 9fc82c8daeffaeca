using UnityEngine;

/// <summary>
/// The material page of the garage: the material tree of the selected part, the part bar at the
/// bottom and the operation panel of one material (shown on demand).
/// </summary>
public class MaterialUpgradePanel : MonoBehaviour
{
	[SerializeField]
	private MaterialUpgradeMainPanelView _mainPanel;
	[SerializeField]
	private MaterialUpgradeBottom _bottomPanel;
	[SerializeField]
	private MaterialOperationPanel _operationPanel;

	public MaterialUpgradeMainPanelView mainPanel {
		get {
			return _mainPanel;
		}
	}

	public MaterialUpgradeBottom bottomPanel {
		get {
			return _bottomPanel;
		}
	}

	public MaterialOperationPanel operationPanel {
		get {
			return _operationPanel;
		}
	}

	/// <summary>
	/// Opens on the part selected in the garage.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		_mainPanel.Show();
		_bottomPanel.Show(GarageController.currentAssembly);
		_operationPanel.Hide();
	}

	public void Hide()
	{
		_operationPanel.Hide();
		_mainPanel.Hide();
		_bottomPanel.Hide();
	}
}
