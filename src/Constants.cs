/*
 * Holds the game's shared enums for camera, enemies, family, player, game flow, help and extras,
 * plus the AdventuresData record for one adventure.
 */
using UnityEngine;

public static class Constants
{
    #region ADVENTURE    
    
    /// <summary>
    /// AdventuresPanel.Init treats Start as one case and both Failed and Completed as the other.
    /// Only Failed also hides the play button.
    /// </summary>
    public enum AdventuresPanelType
    {
        kAdventuresPanelStart,
        kAdventuresPanelFailed, 
        kAdventuresPanelCompleted
    };
    
    /// <summary>
    /// Fields are private and set only by the constructor, and they are read through getter
    /// methods. A default-constructed value has null strings and arrays.
    /// </summary>
    public struct AdventuresData
    {
        string heading;
        string description;
        int [] killCount; 
        int bonusValue;
        EnemyType [] targetType;
        ExtraType extraType;
        int extraCount;
            
         
        public AdventuresData(string heading, string description, int[] killCount, int bonusValue,  EnemyType[] targetType, ExtraType extraType, int extraCount)
        {
            this.heading = heading;
            this.description = description;
            this.killCount = killCount;
            this.bonusValue = bonusValue;
            this.targetType = targetType;
            this.extraType = extraType;
            this.extraCount = extraCount;
        }
        
        public string Heading()
        {
            return heading;
        }
        
        public string Description()
        {
            return description;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so changing its elements changes this
        /// value's data.
        /// </summary>
        public int[] KillCount()
        {
            return killCount;
        }

        public int BonusValue()
        {
            return bonusValue;
        }
        
        public EnemyType[] TargetType()
        {
            return targetType;
        }

        public ExtraType Extra()
        {
            return extraType;
        }
        
        public int ExtraCount()
        {
            return extraCount;
        }
        
    }
    
    #endregion
    #region CAMERA
    
    public enum CameraState
    {
        kCameraStarting,
        kCameraBack,
        kCameraTop, 
        kCameraRotating
    };

    #endregion
    #region ENEMY
    
    /// <summary>
    /// Values are explicit, from 0 to 9. MenuClickHandler's six battle buttons map in order to
    /// values 1 (bat) through 6 (wolf).
    /// </summary>
    public enum EnemyType
    {
        /// <summary>
        /// As the zero value, this is what an unset EnemyType field holds.
        /// </summary>
        kEnemyNone = 0, 
        kEnemyBat = 1,
        kEnemyBear = 2,
        kEnemyHorse = 3,
        kEnemySnake = 4,
        kEnemyDoberman = 5,
        kEnemyWolf = 6,
        kEnemyRabbit = 7, 
        kEnemyPig = 8, 
        kEnemyDuck = 9, 
    };

    public enum EnemyTriggerType{
        kEnemyTriggerSmall,
        kEnemyTriggerBig
    }

    public enum EnemyState
    {
        kEnemyFree,
        kEnemyIdle, 
        kEnemyRunning,
        kEnemyDead, 
        kEnemyChangingDirection, 
        kEnemyAttacking
    };
    
    #endregion
    #region FAMILY

    public enum FamilyMemberState
    {
        kFamilyMemberIdle, 
        kFamilyMemberRunning, 
        kFamilyMemberDead, 
        kFamilyMemberAttacking, 
        kFamilyMemberRunningBack, 
        kFamilyMemberFree, 
        kFamilyMemberChangingDirection,
    };

    #endregion
    #region GAME

    /// <summary>
    /// The first member, kGameStateNotStarted, is 0, so it is the default value of a GameState
    /// field.
    /// </summary>
    public enum GameState
    {
        kGameStateNotStarted, 
        kGameStateStarted, 
        kGameStatePaused, 
        kGameStateEnded
    };

  public enum GameType
  {
      kGameTypeNormal, 
      kGameTypeAdventures, 
      kGameTypeBattles
  };
    #endregion
    #region HELP

    public enum HelpState
    {
        kHelpNoFamily, 
        kHelpNoEnemy, 
        kHelpOn, 
    };

    #endregion
    #region PLAYER

    public enum PlayerState
    {
        kPlayerIdle, 
        kPlayerWalking, 
        kPlayerRunning, 
        kPlayerJumpingUp, 
        kPlayerJumpingDown, 
        kPlayerAttacking, 
        kPlayerTakingDamage, 
        kPlayerDead 
    };
    #endregion
    #region UPGRADES

    /// <summary>
    /// Members run from 0 to 5.
    /// </summary>
    public enum ExtraType
    {
        kExtraNone, 
        kExtraMate, 
        kExtraSpecialLion, 
        kExtraBabyElephant, 
        kExtraBabyWarthog, 
        /// <summary>
        /// Has the value 5, the number of members listed before it.
        /// </summary>
        kExtraCount
    }
    #endregion
}
