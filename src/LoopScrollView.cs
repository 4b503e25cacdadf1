/*
 * Turns the item widgets of the UIGrid on this object into an endless scroll. Awake reads the cell
 * size and arrangement, SetItems takes the widgets in order, and each LateUpdate compares the
 * visibility of the first and last widget. When only one end is visible, the widget at the hidden
 * end moves past the visible end, and the list rotates so that it stays in screen order.
 */
using UnityEngine;

[RequireComponent(typeof(UIGrid))]
public class LoopScrollView : MonoBehaviour
{
    /// <summary>
    /// x and y hold the cell width and height. z is 1 for a horizontal grid and w is 1 for a
    /// vertical one, so each offset moves along one axis only.
    /// </summary>
    private Vector4 posParam;
    public string perfix = string.Empty;
    public System.Collections.Generic.List<UIWidget> itemList = new System.Collections.Generic.List<UIWidget>();

    void Awake() {
        UIGrid _grid = this.GetComponent<UIGrid>();
        float width = _grid.cellWidth;
        float height = _grid.cellHeight;
        posParam = new Vector4(width, height, (int)(_grid.arrangement == UIGrid.Arrangement.Horizontal ? 1 : 0), (_grid.arrangement == UIGrid.Arrangement.Vertical ? 1 : 0));
    }

    public void SetItems(System.Collections.Generic.List<GameObject>obj) {
        itemList.Clear();
        for (int i = 0; i < obj.Count; i++) {
            Transform _transform = obj[i].transform;
            UIWidget _widget = _transform.GetComponent<UIWidget>();
            // Names use perfix and a three-digit running index: perfix "item" and the eighth
            // widget give "item_007". The index comes from itemList.Count, which the Clear above
            // resets to zero.
            _widget.name = string.Format("{0}_{1:D3}", perfix, itemList.Count);
            itemList.Add(_widget);
        }
    }

    void LateUpdate() {
        if (itemList.Count > 1) {
            int _processIndex = -1;
            int _processTargetIndex = -1;
            int _processFlag = 0;
            bool _startPanelVisible = itemList[0].isVisible;
            bool _endPanelVisible = itemList[itemList.Count - 1].isVisible;
            // Both ends sharing the same visibility means no widget has to wrap this frame.
            if (_startPanelVisible == _endPanelVisible) {
                return;
            } else if (_startPanelVisible) {
                _processIndex = itemList.Count - 1;
                _processTargetIndex = 0;
                _processFlag = -1;
            } else if (_endPanelVisible) {
                _processIndex = 0;
                _processTargetIndex = itemList.Count - 1;
                _processFlag = 1;
            }
            if (_processIndex > -1) {
                UIWidget _processMoveWidget = itemList[_processIndex];
                // For a horizontal grid with 100-wide cells and only the first widget visible, the
                // flag is -1 and the offset is (-100, 0, 0), so the last widget lands one cell
                // left of the first. For a vertical grid the same case gives +height, which places
                // it above the first.
                Vector3 _offset = new Vector3(_processFlag * posParam.x * posParam.z, -_processFlag * posParam.y * posParam.w, 0);

                _processMoveWidget.cachedTransform.localPosition = itemList[_processTargetIndex].cachedTransform.localPosition + _offset;
                itemList.RemoveAt(_processIndex);
                // Remove and insert keep itemList in screen order, so the next frame again checks
                // the real ends. At most one widget moves per frame.
                itemList.Insert(_processTargetIndex, _processMoveWidget);
            }
        }
    }

}
