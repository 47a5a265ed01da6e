/*
 * Keeps per-level metadata in a list indexed by level number and answers lookups by level number
 * or by tutorial name. Each entry carries star score thresholds, mode, goals, tools and titles
 * under short JSON keys, and can turn a score into a star count.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

//
// Mirrored from Parse schema for `LevelDigest` class.
//
public class LevelDigest
{
    public  LevelDigest()   {
        // Starting with an empty list lets lookups run before any data is assigned.
        Digest  = new List<LevelDigestData>();
    }
    public  List<LevelDigestData>   Digest  { get; set; }

    public  LevelDigestData GetDigestForLevelNumber(int levelNumber)
    {
        // Level numbers are 1-based positions: level 3 reads Digest[2], and 0 or anything past the
        // count returns null. The entry's own LevelNumber is not checked against its position.
        if( levelNumber < 1 || Digest.Count < levelNumber )
        {
            return null;
        }
        return  Digest[levelNumber-1];
    }

    public  int GetLevelNumberForTutorialName(string tutorialName)
    {
        // Takes the first entry whose Tutorial equals the name exactly. With no match the result
        // is 0, which lies outside the 1-based range GetDigestForLevelNumber accepts.
        LevelDigestData result  = (from level in Digest where level.Tutorial == tutorialName select level).FirstOrDefault(  );
        return  ( result == null ) ? 0 : result.LevelNumber;
    }
}

public class LevelDigestData
{
    public  LevelDigestData()       {
    }

    [JsonProperty( "ln"      )]   public  int        LevelNumber             { get; set; }
    [JsonProperty( "s1"      )]   public  int        ScoreForOneStar         { get; set; }
    [JsonProperty( "s2"      )]   public  int        ScoreForTwoStars        { get; set; }
    [JsonProperty( "s3"      )]   public  int        ScoreForThreeStars      { get; set; }
    /// <summary>
    /// StringEnumConverter stores these enums by member name rather than by number.
    /// </summary>
    [JsonProperty( "m"       )]
    [JsonConverter(typeof(StringEnumConverter))]
                                  public Game.Mode   GameMode                { get; set; }
    [JsonProperty( "gmg"     )]
    [JsonConverter(typeof(StringEnumConverter))]
                                  public Game.GoalType
                                                     GameGoals               { get; set; }
    [JsonProperty( "gmm"     )]
    [JsonConverter(typeof(StringEnumConverter))]
                                  public Game.Mechanics   
                                                     GameMechanics           { get; set; }
    [JsonProperty( "lvlt"    )]   public string      LevelTitle              { get; set; }
    [JsonProperty( "lvlv"    )]   public float       LevelVersion            { get; set; }
    [JsonProperty( "t1"      )]
    [JsonConverter(typeof(StringEnumConverter))]
                                  public Game.ToolType
                                                     ToolOne                 { get; set; }
    [JsonProperty( "t2"      )]
    [JsonConverter(typeof(StringEnumConverter))]
                                  public Game.ToolType
                                                     ToolTwo                 { get; set; }
    [JsonProperty( "t3"      )]
    [JsonConverter(typeof(StringEnumConverter))]
                                  public Game.ToolType     
                                                     ToolThree               { get; set; }
    [JsonProperty( "inCut"   )]   public int        IntroCutsceneIndex      { get; set; }
    [JsonProperty( "tut"     )]   public string     Tutorial                { get; set; }
    [JsonProperty( "fboid"   )]   public string     FacebookObjectID        { get; set; }

    public  int GetStarsForScore(int score)
    {
        // Never returns 0: a score below ScoreForOneStar still gets 1 star. With thresholds
        // 100/200/300, a score of 250 gives 2 and 300 gives 3.
        return  ( score >= ScoreForThreeStars ) ? 3 : ( score >= ScoreForTwoStars ) ? 2 : 1;
    }
}
