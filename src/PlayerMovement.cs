/*
 * Runs the player each frame: horizontal input becomes velocity, a circle overlap checks the
 * ground, and jumps set sound and animator state. A raycast below the feet moves a gauge up on
 * White-tagged and down on Black-tagged surfaces. When the gauge reaches empty or full, it calls
 * Manager.GameOver and resets to half. Escape toggles a pause through Time.timeScale and the HUD
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Image;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed;
    public float jumpForce;
    private float groundCheckRadius = 2f;
    public Transform groundCheck;
    public LayerMask groundLayer;
    public GameObject _blackGage;
    public Image _GageAmount;
    public float gageOffset = 0.035f;
    private Rigidbody2D rb;
    private Animator _animator;
    private SpriteRenderer _spriteRenderer;
    private bool isGrounded;
    private Collider2D rayHitted;
    /// <summary>
    /// Animator int values set here: 0 when idle or landed, 1 while horizontal input is held, and 2
    /// from a jump until landing.
    /// </summary>
    private const string AnimState = "State";
    private const string gage1Black = "Gage1Black";

    private bool _isJump;
    private float _jumpTime;

    private AudioSource _bgm;
    private AudioSource _soundEffect;
    private AudioClip _jumpSound;
    private AudioClip _landingSound;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        _animator = GetComponent<Animator>();
        _spriteRenderer = GetComponent<SpriteRenderer>();

        //Bgm 설정
        GameObject bgmChild = Util.FindChild(gameObject, "Bgm");
        _bgm = bgmChild.GetComponent<AudioSource>();
        _bgm.loop = true;
        _bgm.Play();

        //SoundEffect 설정
        GameObject soundEffectChild = Util.FindChild(gameObject, "SoundEffect");
        _soundEffect = soundEffectChild.GetComponent<AudioSource>();
        _jumpSound = Resources.Load<AudioClip>("JumpSound");
        _landingSound = Resources.Load<AudioClip>("LandingSound");

        _blackGage = Util.FindChild(gameObject, gage1Black, true);
        _GageAmount = _blackGage.GetComponent<Image>();

        Manager.Instance.PlayerMovement = this;
    }

    void Update()
    {
        // 지면 체크
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, groundLayer);

        // 이동 키 입력 체크
        float moveInput = Input.GetAxis("Horizontal");
        // The raw axis flips the sprite as soon as a key is pressed, while velocity uses the
        // smoothed axis.
        float moveInputRaw = Input.GetAxisRaw("Horizontal");

        // 착지 사운드 재생
        if (_isJump && isGrounded && Time.time - _jumpTime > 0.6f)
        {
            _soundEffect.PlayOneShot(_landingSound);
            _isJump = false;
            _animator.SetInteger(AnimState, 0);
        }

        // 스프라이트 반전 처리
        if (moveInputRaw < 0)
        {
            _spriteRenderer.flipX = true;
            // While airborne, _isJump keeps the animator at 2 instead of switching to walk.
            if (_isJump == false)
                _animator.SetInteger(AnimState, 1);
        }
        else if (moveInputRaw > 0)
        {
            _spriteRenderer.flipX = false;
            if (_isJump == false)
                _animator.SetInteger(AnimState, 1);
        }
        else if (_isJump == false)
        {
            _animator.SetInteger(AnimState, 0);
        }

        // 이동상태 체크
        rb.velocity = new Vector2(moveInput * moveSpeed, rb.velocity.y);

        // 점프 및 사운드 체크
        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            _soundEffect.PlayOneShot(_jumpSound);
            _isJump = true;
            _jumpTime = Time.time;
            rb.velocity = Vector2.up * jumpForce;

            _animator.SetInteger(AnimState, 2);
        }

        // Gage 처리
        Debug.DrawRay(transform.position - new Vector3(0, 2.1f, 0), new Vector3(0, -3f, 0), Color.yellow);
        // No distance is passed, so the ray reaches any collider below; the length 3 only shapes
        // the debug line.
        if (Physics2D.Raycast(transform.position - new Vector3(0, 2.1f, 0), new Vector2(0, -3f)))
        {
            rayHitted = Physics2D.Raycast(transform.position - new Vector3(0, 2.1f, 0), new Vector2(0, -3f)).collider;
            if (rayHitted.tag == "White")
            {
                // With the default 0.035 per second, standing on White takes about 14.3 s to take
                // the gauge from 0.5 to full.
                UpdateGage(gageOffset * Time.deltaTime);
            }
            else if (rayHitted.tag == "Black")
            {
                UpdateGage(-gageOffset * Time.deltaTime);
            }
        }

        //메뉴활성화
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (!Manager.Instance.isPause)
            {
                Paused();
            }
            else if (Manager.Instance.isPause)
            {
                PauseBreak();
            }
        }

        // Image keeps fillAmount within 0 to 1, so these bounds are reached exactly. Resetting to
        // 0.5 stops the check from firing again on the next frame.
        if(_GageAmount.fillAmount <= 0 || _GageAmount.fillAmount >= 1)
        {
            Manager.Instance.GameOver();
            ResetGage();
        }
    }

    public void UpdateGage(float fillAmount)
    {
        _GageAmount.fillAmount += fillAmount;
    }
    public void Paused()
    {
        Debug.Log("pause");

        if (!Manager.Instance.isPause)
        {
            Manager.Instance.isPause = true;
            // At time scale 0 the gauge deltas become 0 and physics stops, but Update still runs,
            // so Escape can unpause.
            Time.timeScale = 0.0f;
        }

        //메뉴 버튼 다시 활성화
        Manager.Instance.MainUI.AwakeButtons();
    }

    public void PauseBreak()
    {
        Debug.Log("pausebreak");

        if (Manager.Instance.isPause)
        {
            Manager.Instance.isPause = false;
            Time.timeScale = 1.0f;
        }

        //메뉴 버튼 비활성화
        Manager.Instance.MainUI.DisableButtons();
    }

    public void GoToCheckP(float savedX, float savedY)
    {
        if (transform == null)
        {
            Debug.Log("!!!");
        }
        transform.position = new Vector3(savedX, savedY, 0);
        // Zeroing velocity stops a fall from carrying over after the teleport.
        GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(1, 1, 0, 0.75f);
        Gizmos.DrawSphere(transform.position, 2);
    }

    public void ResetGage()
    {
        _GageAmount.fillAmount = 0.5f;
    }
}
