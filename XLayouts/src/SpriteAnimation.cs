using UnityEngine;

using System.Collections.Generic;
using System;

/// <summary>
/// The component of the sprite that enable it to play the animation.
/// Where exist a collection of FrameSequences.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class SpriteAnimation :BaseMonoBehaviour{
    /// <summary>
    /// Normal keeps queued sequences waiting. StopQueue discards them before playing.
    /// </summary>
    public enum PlayMode{
        Normal,
        StopQueue,
    }
    
    public FrameSequences sequences;
    
    public bool autoPlay;
    
    /// <summary>
    /// Seconds each frame stays shown before Update advances to the next.
    /// </summary>
    [Range(0.016f, 5)]
    public float frameDuration = 1f;
    
    private float _timeCount;
    
    private List<string> _queueList = new List<string>();
    
    private bool _isPlaying;
    
    private int _sequenceIndex = 0;
    
    private int _frameIndex = 0;
    
    /// <summary>
    /// When a sequence of this animation ends, the delegate will be called.
    /// Note that, when the last frame plays, the delegate will not be called in time.
    /// Because when it reach LastFrame, it will goto the next one.
    /// 
    /// </summary>
    public Action<string> delegateSequenceEnd;
    
    #region MonoBehaviour customization
    private void Reset(){
        _isPlaying = false;
        _sequenceIndex = 0;
        _frameIndex = 0;
    }
        
    private void Awake(){
        
        _isPlaying = false;
        
        // sequences must be assigned, because it is read here without a null check.
        if(sequences.isEmpty){
            Debug.LogError("FrameSequences is Empty");
        }
    }
    
    private void Start(){
        if(autoPlay){
            Play();
        }
    }
    
    /// <summary>
    /// Restarts the current sequence at frame 0 but does not push that frame to the sprite, unlike
    /// Play(key).
    /// </summary>
    public void Play(){
        _isPlaying = true;
        _timeCount = 0;
        _frameIndex =0;
    }
    
    #endregion
    public FrameSequences.Sequence currentSequence{
        get{
            return sequences[_sequenceIndex];
        }
    }
    
    /// <summary>
    /// Gets the current frame.
    /// </summary>
    /// <value>
    /// The current.
    /// </value>
    public TextureRegion currentFrame{
        get{
            return currentSequence[_frameIndex];
        }
    }
    
    /// <summary>
    /// Gets a value indicating whether this sprite animation is at the frame.
    /// </summary>
    /// <value>
    /// <c>true</c> if is last frame; otherwise, <c>false</c>.
    /// </value>
    public bool isLastFrame{
        get{
            return _frameIndex == currentSequence.frameCount - 1;
        }
    }
        
    /// <summary>
    /// Changes to next frame.
    /// </summary>
    /// <returns>
    /// The next frame.
    /// </returns>
    public TextureRegion ToNextFrame(){
        // Wraps to the first frame. For example, with 4 frames, index 3 goes to 0, so a sequence
        // with nothing queued loops.
        _frameIndex = (_frameIndex + 1) % currentSequence.frameCount;
        return currentFrame;
    }
    
    /// <summary>
    /// Plays the sequence named by key, using the provided play mode.
    /// </summary>
    /// <param name='key'>
    /// The name of sequence.
    /// </param>
    /// <param name='mode'>
    /// The play mode. 
    /// When PlayMode.Normal ,it will play the sequence after the main sequence.
    /// When PlayMode.StopQueue, it will play the sequence and clear the queued sequences.
    /// </param>
    public void Play(string key, PlayMode mode = PlayMode.Normal){
        _isPlaying = true;
        _timeCount = 0;
        
        switch(mode){
            case PlayMode.Normal:
                // The result of IndexOf is used directly, so key must name an existing sequence.
                // The queue is left as is.
                _sequenceIndex = sequences.IndexOf(key);
                _frameIndex = 0;
                break;
            case PlayMode.StopQueue:{
                _sequenceIndex = sequences.IndexOf(key);
                _frameIndex = 0;
                _queueList.Clear();
            }
                break;
        }
        
        // Shows frame 0 at once instead of waiting for the first tick.
        sprite.SetImageRegion(currentFrame);
    }
    
    /// <summary>
    /// Plays the sequence named by key, and queued the sequence.
    /// </summary>
    /// <param name='key'>
    /// The name of the sequence.
    /// </param>
    /// <param name='times'>
    /// Times.
    /// </param>
    public void PlayQueued(string key , int times = 1){
        for(int i = 0; i < times; i++){
            _queueList.Add(key);
        }
        
        // When idle, the first queued key starts now and leaves the queue. Otherwise keys wait for
        // the current sequence's last frame. A times value of 0 or less queues nothing.
        if(!_isPlaying && _queueList.Count > 0){
            Play(_queueList[0] , PlayMode.Normal);
            _queueList.RemoveAt(0);
        }
    }
    
    /// <summary>
    /// When playing a sequence, clear the queued sequences at sometime.
    /// </summary>
    public void ClearQueue(){
        _queueList.Clear();
    }
    
    public string currentSequenceName{
        get{
            return currentSequence.name;
        }
    }
    
    /// <summary>
    /// Gets a value indicating whether this sprite animation is playing a sequence.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is playing; otherwise, <c>false</c>.
    /// </value>
    public bool isPlaying{
        get{
            return _isPlaying;
        }
    }
    
    /// <summary>
    /// Stop play the animation.
    /// </summary>
    public void Stop(){
        _isPlaying = false;
    }
    
    /// <summary>
    /// With an empty queue nothing changes, and the current sequence keeps looping.
    /// </summary>
    private void CheckQueueAndPlay(){
        if(_queueList.Count != 0){
            Play(_queueList[0] , PlayMode.Normal);
            _queueList.RemoveAt(0);
        }
    }
    
    #region MonoBehaviour Customization
    private void Update(){
        if(_isPlaying){
            _timeCount += Time.deltaTime;
            if(_timeCount > frameDuration){
                // currentSequenceName is read before CheckQueueAndPlay, so the delegate receives
                // the name of the sequence that ended.
                if(isLastFrame){
                    string endedSequenceName = currentSequenceName;
                    bool startsQueued = _queueList.Count != 0;
					//if we are now playing the last frame of the current sequence, check the queue
                    CheckQueueAndPlay();
                    //when the sequence ends, call delegateSequenceEnd.
                    if(delegateSequenceEnd != null){
                        delegateSequenceEnd(endedSequenceName);
                    }
                    if(startsQueued){
                        return;
                    }
                }
                //change frame
                sprite.SetImageRegion(ToNextFrame()); 
                // Subtracting instead of resetting carries the leftover time. For example, with a
                // duration of 0.1 and a count of 0.13, 0.03 carries over. At most one frame
                // advances per Update.
                _timeCount -= frameDuration;
            }
        }
    }
    #endregion
}
