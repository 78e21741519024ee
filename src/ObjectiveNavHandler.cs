using UnityEngine;

public class ObjectiveNavHandler : MonoBehaviour
{

    private const string DefaultPlayerTag = "Player";

    /// <summary>
    /// The target, if you leave this empty it will be this transform
    /// </summary>
    [Header("The target, if you leave this empty it will be this transform")]
    [SerializeField]
    private Transform _target;

    private LineNav _lineNav;

    private Transform _player;

    /// <summary>
    /// The player tag, default set on 'Player'
    /// </summary>
    [SerializeField]
    [Header("The player tag, default set on 'Player'")]
    private string _playerTag = DefaultPlayerTag;
    
    

    /// <summary>
    /// Gets called when this object awakes
    /// </summary>
    private void Awake()
    {
        Setup();        
    }

    /// <summary>
    /// Sets up the object
    /// </summary>
    private void Setup()
    {
        if (_lineNav == null)
        {
            _lineNav = LineNav.Instance;
        }

        //If the player is not set then find it
        if (_player == null)
        {
            var playerObject = GameObject.FindGameObjectWithTag(_playerTag);
            // With no object carrying the tag, _player stays null and the search repeats on the
            // next Setup.
            if (playerObject != null)
            {
                _player = playerObject.transform;
            }
        }

        if (_target == null)
        {
            _target = transform;
        }
    }

   
    /// <summary>
    /// Shows the path-line
    /// </summary>
    public void Show() {
        if (_lineNav == null)
        {
            return;
        }

        _lineNav.From = _player;
        _lineNav.TargetPoint = _target;
    }

    /// <summary>
    /// Hides the path-line
    /// </summary>
    public void Hide() {
        if (_lineNav == null)
        {
            return;
        }

        // Clearing both ends hides the line; ends that are already null are left untouched.
        if (_lineNav.From != null)
        {
            _lineNav.From = null;
        }

        if (_lineNav.TargetPoint != null)
        {
            _lineNav.TargetPoint = null;
        }
    }



    public void ObjectiveStateChanged(MissionObjectiveState state)
    {

        // Runs again on every state change so a player or LineNav that did not exist at Awake is
        // picked up; fields already set are kept.
        Setup();

        if (state == MissionObjectiveState.Active)
        {
            Show();
        }

        if (state == MissionObjectiveState.Complete)
        {
            Hide();
        }
        
        // None hides the line like Complete does; any other state leaves the line as it is.
        switch (state)
        {
            
            case MissionObjectiveState.None:
                Hide();            
                break;
           
                
        }
    }



}
