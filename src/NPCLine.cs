using UnityEngine;

/// <summary>
/// Draws the NPC's fishing line from the rod tip (point 0) to this object (point 1) as a 30-vertex
/// curve sagging by LineInfo.hari.
/// </summary>
public class NPCLine : MonoBehaviour
{
    public enum NpcMode
    {
        Wait,
        Casting,
        Ritriave,
        LandingDemo,
        Fishing,
        Wall
    }

    public static object Mode { get; private set; }

    private bool isParentFind;
    private const int LinePoints = 30;
    private const float RitriaveMinStretch = -2f;
    private const float RitriaveMaxStretch = 0f;
    private const float FightMinStretch = -2f;
    private const float FightMaxStretch = 0f;
    private const float _Width = 0.0023f;
    [SerializeField]
    private Material _Material;
    [SerializeField]
    private GameObject _RodTip;
    [SerializeField]
    private float _FarLineLengthBase;
    [SerializeField]
    private float _FarLineWidthBase;

    [SerializeField]
    private GameObject mLure;
    [SerializeField]
    private GameObject mCastingGUI;
    [SerializeField]
    private NPCInformation m_NPCInformation;
    private LineRenderer mLineRenderer;
    private Vector3[] mLinePos = new Vector3[30];
    private float mCastPointLength;

    private void Start()
    {
        if (_Material == null)
        {
            Debug.LogError(gameObject.name + ": _Material is not found");
        }

        if (_RodTip == null)
        {
            Debug.LogError(gameObject.name + ": _RodTip is not found");
        }

        this.mLineRenderer = GetComponent<LineRenderer>();
        // Vertex count must match mLinePos's 30 entries, since LineDraw writes indices 0 through
        // 29.
        this.mLineRenderer.SetVertexCount(30);
        this.setLineObj(0, _RodTip, Vector3.zero);
        this.setLineObj(1, base.gameObject, Vector3.zero);
    }

    private void LateUpdate()
    {
        this.LineMain();
        this.LineDraw();
    }

    private void setLineObj(int no, GameObject obj, Vector3 pos)
    {
        m_NPCInformation.LineInfo.line[no].obj = obj;
        m_NPCInformation.LineInfo.line[no].pos = obj.transform.position;
        m_NPCInformation.LineInfo.line[no].pos2 = pos;
    }

    private void LineMain()
    {
        if (this.m_NPCInformation.LineInfo.line[0].obj == null || this.m_NPCInformation.LineInfo.line[1].obj == null)
        {
            return;
        }
        this.m_NPCInformation.LineInfo.isVisible = true;
        this.mLineRenderer.SetWidth(0.0023f, 0.0023f);
        this.m_NPCInformation.LineInfo.line[0].pos = this.m_NPCInformation.LineInfo.line[0].obj.transform.position;
        this.m_NPCInformation.LineInfo.line[1].pos = this.m_NPCInformation.LineInfo.line[1].obj.transform.position;
        switch (this.m_NPCInformation.LineInfo.mode)
        {
            case Line.Mode.Wait:
            case Line.Mode.Wall:
                // Wait and Wall keep a fixed upward bow of 0.5.
                this.m_NPCInformation.LineInfo.hari.y = 0.5f;
                break;
            case Line.Mode.Ritriave:
                // Retrieve keeps the sag within [-2, 0].
                if (this.m_NPCInformation.LineInfo.hari.y <= -2f)
                {
                    this.m_NPCInformation.LineInfo.hari.y = -2f;
                }
                if (this.m_NPCInformation.LineInfo.hari.y >= 0f)
                {
                    this.m_NPCInformation.LineInfo.hari.y = 0f;
                }
                break;
            case Line.Mode.LandingDemo:
                float num = 0f;
                if (num < 0f)
                {
                    num = 0f;
                }
                this.m_NPCInformation.LineInfo.hari.y = num;
                break;
            case Line.Mode.Fishing:
                {
                    RodButtonGUI rodButtonGUI = Singleton<FishManager>.Instance.getRodButtonGUI();
                    if (this.m_NPCInformation.LineInfo.mode == Line.Mode.Fishing)
                    {
                        // In Fishing the sag relaxes toward 0 at 2 units per second, e.g. from -2
                        // to 0 in one second, then is clamped to [-2, 0].
                        this.m_NPCInformation.LineInfo.hari.y += 2f * Time.deltaTime;
                    }
                    if (this.m_NPCInformation.LineInfo.hari.y <= -2f)
                    {
                        this.m_NPCInformation.LineInfo.hari.y = -2f;
                    }
                    if (this.m_NPCInformation.LineInfo.hari.y >= 0f)
                    {
                        this.m_NPCInformation.LineInfo.hari.y = 0f;
                    }
                    break;
                }
        }
        // Points are stored relative to the rod tip; LineDraw adds line[0].pos back. Index 0 is
        // never written, so it stays at zero, which is the tip itself.
        Vector3 pos = this.m_NPCInformation.LineInfo.line[1].pos - this.m_NPCInformation.LineInfo.line[0].pos;
        this.mLinePos[29] = pos;
        int num2 = 20;
        for (int i = 1; i < num2; i++)
        {
            // Sag weight rises along a quarter sine over the first 20 points, e.g. i=10 gives
            // sin(pi/4) ≈ 0.71, reaching 1 at the join.
            float num3 = Mathf.Sin(1.57079637f * i / num2);
            this.mLinePos[i] = pos * i / 30f + this.m_NPCInformation.LineInfo.hari * num3;
        }
        int num4 = 30 - num2;
        for (int i = num2; i < 29; i++)
        {
            // Over the last 10 points the weight falls back, e.g. i=25 gives sin(pi/2·5/10) ≈
            // 0.71, so the curve returns toward the straight line at the lure end.
            float num3 = Mathf.Sin(1.57079637f * (30 - i) / num4);
            this.mLinePos[i] = pos * i / 30f + this.m_NPCInformation.LineInfo.hari * num3;
        }
        this.m_NPCInformation.LineInfo.trans = this.m_NPCInformation.LineInfo.line[0].pos;
    }

    private void GlLineDraw()
    {
        // Skips the GUI camera and disabled cameras so the line is only drawn in world views.
        if (Camera.current.tag == "GUICamera" || !Camera.current.isActiveAndEnabled)
        {
            return;
        }
        if (!this.m_NPCInformation.LineInfo.isVisible)
        {
            return;
        }
        this._Material.SetPass(0);
        GL.PushMatrix();
        GL.Begin(GL.LINES);
        for (int i = 0; i < 29; i++)
        {
            Vector3 vector = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i];
            Vector3 vector2 = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i + 1];
            GL.Vertex3(vector.x, vector.y, vector.z);
            GL.Vertex3(vector2.x, vector2.y, vector2.z);
        }
        GL.End();
        GL.PopMatrix();
    }

    private void LineDraw()
    {
        // Each segment sets both its endpoints, so inner vertices are written twice with the same
        // value.
        for (int i = 0; i < 29; i++)
        {
            Vector3 pos = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i];
            Vector3 pos2 = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i + 1];
            this.mLineRenderer.SetPosition(i, pos);
            this.mLineRenderer.SetPosition(i + 1, pos2);
        }
    }
}
