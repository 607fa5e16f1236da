/*
 * Draws a freehand line while the mouse is held, starting only once the pointer ray hits a 3D
 * collider, and clears it on release. Awake must run first to supply missing components, the
 * camera and the point list. Update collects world points into m_Points and copies them into the
 * LineRenderer and, when enabled, an EdgeCollider2D. A press plays the SLIME sound once, and a
 * release plays Boing and punches slime-on-table.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class DrawLine2D : MonoBehaviour
{
    [SerializeField]
    protected LineRenderer m_LineRenderer;
    [SerializeField]
    protected bool m_AddCollider;
    [SerializeField]
    protected EdgeCollider2D m_EdgeCollider2D;
    [SerializeField]
    protected Camera m_Camera;

    protected List<Vector2> m_Points;
    Vector3 screenPoint;
    Vector3 offset;
    GameObject RayCastObject;
    /// <summary>
    /// drawing means a stroke is collecting points; A means the slime sound has already been
    /// started for this press.
    /// </summary>
    bool drawing, A;

    public virtual LineRenderer lineRenderer
    {
        get
        {
            return m_LineRenderer;
        }
    }

    public virtual bool addCollider
    {
        get
        {
            return m_AddCollider;
        }
    }

    public virtual EdgeCollider2D edgeCollider2D
    {
        get
        {
            return m_EdgeCollider2D;
        }
    }

    public virtual List<Vector2> points
    {
        get
        {
            return m_Points;
        }
    }

    protected virtual void Awake()
    {
        // A missing renderer is added with defaults; a missing collider is added only when
        // m_AddCollider is set.
        if(m_LineRenderer == null)
        {
            Debug.LogWarning("DrawLine: Line Renderer not assigned, Adding and Using default Line Renderer.");
            CreateDefaultLineRenderer();
        }

        if(m_EdgeCollider2D == null && m_AddCollider)
        {
            Debug.LogWarning("DrawLine: Edge Collider 2D not assigned, Adding and Using default Edge Collider 2D.");
            CreateDefaultEdgeCollider2D();
        }

        if(m_Camera == null)
        {
            m_Camera = Camera.main;
        }
        
        m_Points = new List<Vector2>();
    }

    void Start()
    {
    }
    // Update is called once per frame
    protected virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Each press starts from an empty line.
            Reset();
            drawing = false;
        }


        if (Input.GetMouseButton(0))
        {
            if(A == false)
            {
                if (!GameObject.Find("SLIME").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("SLIME").GetComponent<AudioSource>().Play();
                }
                A = true;
            }
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit mouseHit;

            // Drawing begins once the pointer ray hits a 3D collider within 100 units; after that,
            // points are added even without a hit.
            if (Physics.Raycast(mouseRay, out mouseHit, 100f))
            {
                if (drawing == false)
                {
                    offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
                    drawing = true;
                }
            }
            if (drawing == true)
            {
                Vector2 v = m_Camera.ScreenToWorldPoint(Input.mousePosition);
                // Duplicate world points are skipped, so holding the pointer still adds nothing.
                if (!m_Points.Contains(v))
                {
                    // Points must lie within x (-1.4, 1.4) and below y 1.2. Leaving that area ends
                    // the stroke and clears it, and a new stroke needs a fresh hit.
                    if (v.y < 1.2f && v.x < 1.4f && v.x > -1.4f)
                    {
                        m_Points.Add(v);
                        m_LineRenderer.positionCount = m_Points.Count;
                        m_LineRenderer.SetPosition(m_LineRenderer.positionCount - 1, v);

                        // The edge collider is only updated once there are at least two points.
                        if (m_EdgeCollider2D != null && m_AddCollider && m_Points.Count > 1)
                        {
                            m_EdgeCollider2D.points = m_Points.ToArray();
                        }
                    }
                    else
                    {
                        drawing = false;
                        Reset();
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            A = false;
            drawing = false;
            GameObject.Find("Boing").GetComponent<AudioSource>().Play();
            GameObject.Find("slime-on-table").transform.DOPunchScale(new Vector2(-0.05f, -0.05f), 0.5f, 10, 0.3f).SetEase(Ease.InOutElastic);
            Reset();
        }
    }

    /// <summary>
    /// The null checks let this run before Awake has created m_Points, as when Unity calls a method
    /// named Reset in the editor.
    /// </summary>
    protected virtual void Reset()
    {
        if(m_LineRenderer != null)
        {
            m_LineRenderer.positionCount = 0;
        }

        if(m_Points != null)
        {
            m_Points.Clear();
        }

        if(m_EdgeCollider2D != null && m_AddCollider)
        {
            m_EdgeCollider2D.Reset();
        }
    }

    protected virtual void CreateDefaultLineRenderer()
    {
        m_LineRenderer = gameObject.AddComponent<LineRenderer>();

        m_LineRenderer.positionCount = 0;
        // Default look: additive particle material, white, 0.2 wide, using world-space positions
        // to match the world points that Update stores.
        m_LineRenderer.material= new Material(Shader.Find("Particles/Additive"));
        m_LineRenderer.startColor = Color.white;
        m_LineRenderer.endColor = Color.white;
        m_LineRenderer.startWidth = 0.2f;
        m_LineRenderer.endWidth = 0.2f;
        m_LineRenderer.useWorldSpace = true;
    }

    protected virtual void CreateDefaultEdgeCollider2D()
    {
        m_EdgeCollider2D = gameObject.AddComponent<EdgeCollider2D>();
    }
}
