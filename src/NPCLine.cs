/*
 * Draws an NPC's fishing line as a 30-point LineRenderer from the rod tip to this object. Start
 * registers both ends in the shared NPCInformation.LineInfo. In each LateUpdate, LineMain first
 * sets the sag vector hari from the line mode, which other code such as NPCBassLure sets, and then
 * builds points relative to the rod tip. LineDraw then adds the rod tip position back and writes
 * the points to the renderer.
 */
using UnityEngine;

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
    /// <summary>
    /// The vertex count for the renderer and the size of mLinePos; LineMain builds its curve from
    /// 20 rising and 10 falling points of this total.
    /// </summary>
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
    /// <summary>
    /// Points are stored relative to the rod tip. Index 0 is never written, so it stays at zero and
    /// the line starts exactly at the tip.
    /// </summary>
    private Vector3[] mLinePos = new Vector3[LinePoints];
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
        // The vertex count must match LinePoints because LineDraw writes indices 0 to 29.
        this.mLineRenderer.SetVertexCount(LinePoints);
        this.setLineObj(0, _RodTip, Vector3.zero);
        // End 0 is the rod tip and end 1 is this object, which the line reaches at its last point.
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
        // With either end missing, nothing is recomputed and LineDraw reuses the points left from
        // earlier.
        if (this.m_NPCInformation.LineInfo.line[0].obj == null || this.m_NPCInformation.LineInfo.line[1].obj == null)
        {
            return;
        }
        this.m_NPCInformation.LineInfo.isVisible = true;
        this.mLineRenderer.SetWidth(_Width, _Width);
        this.m_NPCInformation.LineInfo.line[0].pos = this.m_NPCInformation.LineInfo.line[0].obj.transform.position;
        this.m_NPCInformation.LineInfo.line[1].pos = this.m_NPCInformation.LineInfo.line[1].obj.transform.position;
        switch (this.m_NPCInformation.LineInfo.mode)
        {
            case Line.Mode.Wait:
            case Line.Mode.Wall:
                // A positive value bows the middle of the line upward while it is idle.
                this.m_NPCInformation.LineInfo.hari.y = 0.5f;
                break;
            case Line.Mode.Ritriave:
                // Retrieve keeps the sag between -2 and 0, whatever value other code left in
                // hari.y.
                if (this.m_NPCInformation.LineInfo.hari.y <= RitriaveMinStretch)
                {
                    this.m_NPCInformation.LineInfo.hari.y = RitriaveMinStretch;
                }
                if (this.m_NPCInformation.LineInfo.hari.y >= RitriaveMaxStretch)
                {
                    this.m_NPCInformation.LineInfo.hari.y = RitriaveMaxStretch;
                }
                break;
            case Line.Mode.LandingDemo:
                // The sag always ends up 0 here, giving a straight line during the landing demo.
                float sag = 0f;
                if (sag < 0f)
                {
                    sag = 0f;
                }
                this.m_NPCInformation.LineInfo.hari.y = sag;
                break;
            case Line.Mode.Fishing:
                {
                    RodButtonGUI rodButtonGUI = Singleton<FishManager>.Instance.getRodButtonGUI();
                    if (this.m_NPCInformation.LineInfo.mode == Line.Mode.Fishing)
                    {
                        // The line tightens at 2 units per second toward the 0 limit; starting
                        // from -2, it is straight after one second.
                        this.m_NPCInformation.LineInfo.hari.y += 2f * Time.deltaTime;
                    }
                    if (this.m_NPCInformation.LineInfo.hari.y <= FightMinStretch)
                    {
                        this.m_NPCInformation.LineInfo.hari.y = FightMinStretch;
                    }
                    if (this.m_NPCInformation.LineInfo.hari.y >= FightMaxStretch)
                    {
                        this.m_NPCInformation.LineInfo.hari.y = FightMaxStretch;
                    }
                    break;
                }
        }
        // The vector from rod tip to lure; the last point, 29, is placed exactly on it with no
        // sag.
        Vector3 pos = this.m_NPCInformation.LineInfo.line[1].pos - this.m_NPCInformation.LineInfo.line[0].pos;
        this.mLinePos[LinePoints - 1] = pos;
        int risePoints = 20;
        for (int i = 1; i < risePoints; i++)
        {
            // The weight climbs from 0 toward 1 along the first 20 points. For example, at i = 10
            // it is sin(pi/4), about 0.71. With hari.y = -2, that point sits about 1.41 below the
            // straight line, a third of the way out.
            float sagWeight = Mathf.Sin(1.57079637f * i / risePoints);
            this.mLinePos[i] = pos * i / LinePoints + this.m_NPCInformation.LineInfo.hari * sagWeight;
        }
        int fallPoints = LinePoints - risePoints;
        for (int i = risePoints; i < LinePoints - 1; i++)
        {
            // The weight falls from 1 at i = 20 to sin(pi/10), about 0.31, at i = 28, so the
            // deepest sag lies two thirds of the way to the lure.
            float sagWeight = Mathf.Sin(1.57079637f * (LinePoints - i) / fallPoints);
            this.mLinePos[i] = pos * i / LinePoints + this.m_NPCInformation.LineInfo.hari * sagWeight;
        }
        this.m_NPCInformation.LineInfo.trans = this.m_NPCInformation.LineInfo.line[0].pos;
    }

    private void GlLineDraw()
    {
        // Skips cameras tagged GUICamera and disabled cameras, and draws nothing until LineMain
        // has marked the line visible.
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
        // Each of the 29 segments is sent as its own start and end vertex pair, as GL.LINES
        // expects.
        for (int i = 0; i < LinePoints - 1; i++)
        {
            Vector3 start = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i];
            Vector3 end = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i + 1];
            GL.Vertex3(start.x, start.y, start.z);
            GL.Vertex3(end.x, end.y, end.z);
        }
        GL.End();
        GL.PopMatrix();
    }

    private void LineDraw()
    {
        // Each pass writes vertices i and i+1, so all 30 are set, with each shared vertex written
        // twice with the same value.
        for (int i = 0; i < LinePoints - 1; i++)
        {
            Vector3 pos = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i];
            Vector3 pos2 = this.m_NPCInformation.LineInfo.line[0].pos + this.mLinePos[i + 1];
            this.mLineRenderer.SetPosition(i, pos);
            this.mLineRenderer.SetPosition(i + 1, pos2);
        }
    }
}
