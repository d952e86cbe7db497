/*
 * Builds a stage's wave data from a JSON sheet and lets an editor append the wave being edited to
 * its per-type list. Each AddWave method validates one edit-slot wave with
 * CheckAvailableAddToList, appends it to the matching list, then puts a new object built from it
 * into the slot. LoadTextAsset decodes a TextAsset into a Hashtable, optionally fills the
 * stage-wide settings, and appends every wave entry it finds to the same lists that the AddWave
 * methods fill. The Origin flag picks between long field-name keys and short abbreviated keys, and
 * it is passed on to the static per-wave loaders such as LoadWaveOfApple.
 */
using UnityEngine;
using System.Collections;
using Procurios.Public;

public partial class NormalWaveData : MonoBehaviour {

  /// <summary>
  /// Passes the pieces in the order number, "_", number, "_", number, so arguments 2, 1, 5 give the
  /// parts "2", "_", "1", "_", "5" to CombineString.
  /// </summary>
  public static string GetSheetFileName(int missionLevel, int episodeIndex, int stageIndex) {
    return Mng_Text.CombineString(new string[]{missionLevel.ToString(), "_", episodeIndex.ToString(), "_", stageIndex.ToString()});
  }

  /// <summary>
  /// Every AddWave method below follows this pattern: reject the edit-slot wave if it fails
  /// validation, otherwise store it and give the slot a new object built from the stored one. A
  /// rejected wave stays in the slot unchanged and the list is untouched.
  /// </summary>
  public void AddWaveApple() {
    if( false == CheckAvailableAddToList(editwaveApple) ) {
      return;
    }

    
    // The append has to happen before the slot is reassigned. In the reverse order the list would
    // receive the new object instead of the one that was just validated.
    listApple.Add(editwaveApple);
    // After this line the slot no longer refers to the list entry, so later edits to editwaveApple
    // go to the new object rather than the stored one.
    editwaveApple = new WaveOfAppleWatermelon(editwaveApple);
  }
  public void AddWaveOrange() {
    if( false == CheckAvailableAddToList(editwaveOrange) ) {
      return;
    }

    
    listOrange.Add(editwaveOrange);
    editwaveOrange = new WaveOfOrange(editwaveOrange);
  }
  public void AddWaveStrawberry() {
    if( false == CheckAvailableAddToList(editwaveStrawberry) ) {
      return;
    }

    
    listStrawberry.Add(editwaveStrawberry);
    editwaveStrawberry = new WaveOfStrawberry(editwaveStrawberry);
  }
  public void AddWavePineapple() {
    if( false == CheckAvailableAddToList(editwavePineapple) ) {
      return;
    }

    
    listPineapple.Add(editwavePineapple);
    editwavePineapple = new WaveOfPineapple(editwavePineapple);
  }
  /// <summary>
  /// Watermelon waves use the same WaveOfAppleWatermelon type as apple waves but are kept in their
  /// own list and edit slot.
  /// </summary>
  public void AddWaveWatermelon() {
    if( false == CheckAvailableAddToList(editwaveWatermelon) ) {
      return;
    }

    
    listWatermelon.Add(editwaveWatermelon);
    editwaveWatermelon = new WaveOfAppleWatermelon(editwaveWatermelon);
  }
  public void AddWaveGrape() {
    if( false == CheckAvailableAddToList(editwaveGrape) ) {
      return;
    }

    
    listGrape.Add(editwaveGrape);
    editwaveGrape = new WaveOfGrape(editwaveGrape);
  }
  public void AddWaveDragonFruit() {
    if( false == CheckAvailableAddToList(editwaveDragonFruit) ) {
      return;
    }

    
    listDragonFruit.Add(editwaveDragonFruit);
    editwaveDragonFruit = new WaveOfDragonFruit(editwaveDragonFruit);
  }
  public void AddWavePeach() {
    if( false == CheckAvailableAddToList(editwavePeach) ) {
      return;
    }

    
    listPeach.Add(editwavePeach);
    editwavePeach = new WaveOfPeach(editwavePeach);
  }
  public void AddWaveBanana() {
    if( false == CheckAvailableAddToList(editwaveBanana) ) {
      return;
    }

    
    listBanana.Add(editwaveBanana);
    editwaveBanana = new WaveOfBanana(editwaveBanana);
  }
  public void AddWaveKiwano() {
    if( false == CheckAvailableAddToList(editwaveKiwano) ) {
      return;
    }

    
    listKiwano.Add(editwaveKiwano);
    editwaveKiwano = new WaveOfKiwano(editwaveKiwano);
  }
  public void AddWaveOnebyOne() {
    if( false == CheckAvailableAddToList(editwaveOnebyOne) ) {
      return;
    }

    
    listOnebyOne.Add(editwaveOnebyOne);
    editwaveOnebyOne = new WaveOfOnebyOne(editwaveOnebyOne);
  }
  /// <summary>
  /// Horizontal entries are SetOfHorizontals objects rather than a WaveOf type, but they pass
  /// through the same WaveBase validation.
  /// </summary>
  public void AddWaveHorizontal() {
    if( false == CheckAvailableAddToList(editwaveHorizontal) ) {
      return;
    }

    
    listHorizontal.Add(editwaveHorizontal);
    editwaveHorizontal = new SetOfHorizontals(editwaveHorizontal);
  }
  public void AddWaveDropShip() {
    if( false == CheckAvailableAddToList(editwaveDropShip) ) {
      return;
    }

    
    listDropShip.Add(editwaveDropShip);
    editwaveDropShip = new WaveOfDropShip(editwaveDropShip);
  }
  public void AddWaveBoss() {
    if( false == CheckAvailableAddToList(editwaveBoss) ) {
      return;
    }

    
    listBoss.Add(editwaveBoss);
    editwaveBoss = new WaveOfBoss(editwaveBoss);
  }
  public void AddWaveStarFruit() {
    if( false == CheckAvailableAddToList(editwaveStarFruit) ) {
      return;
    }

    
    listStarFruit.Add(editwaveStarFruit);
    editwaveStarFruit = new WaveOfStarFruit(editwaveStarFruit);
  }
  /// <summary>
  /// Ship and Shield follow the same validate, append and replace sequence as the fruit waves
  /// above.
  /// </summary>
  public void AddWaveShip() {
    if( false == CheckAvailableAddToList(editwaveShip) ) {
      return;
    }


    listShip.Add(editwaveShip);
    editwaveShip = new WaveOfShip(editwaveShip);
  }
  public void AddWaveShield() {
    if( false == CheckAvailableAddToList(editwaveShield) ) {
      return;
    }


    listShield.Add(editwaveShield);
    editwaveShield = new WaveOfShield(editwaveShield);
  }

  /// <summary>
  /// Runs every check with no early return and returns false if any one fails. A wave passes only
  /// with RateOfSpawn &gt; 0, both interval times &gt; 0, MinIntervalTime &lt;= MaxIntervalTime,
  /// and LastTime not zero. For example, Min 2 with Max 1 fails, while Min 1 with Max 1 passes. A
  /// null waveBase throws NullReferenceException at the first check.
  /// </summary>
  bool CheckAvailableAddToList(WaveBase waveBase) {
    bool bSuccess = true;

    if( waveBase.RateOfSpawn <= 0.0f ) {
      bSuccess = false;
    }
    
    if( waveBase.MinIntervalTime <= 0.0f || waveBase.MaxIntervalTime <= 0.0f ) {
      bSuccess = false;
    }
      
    // Equal minimum and maximum intervals are allowed, which gives a fixed interval.
    if( waveBase.MinIntervalTime > waveBase.MaxIntervalTime ) {
      bSuccess = false;
    }
      
    // This is an exact float comparison, so only a LastTime of exactly 0 is rejected. Negative
    // values pass this check.
    if( waveBase.LastTime == 0.0f ) {
      bSuccess = false;
    }


    return bSuccess;
  }


  /// <summary>
  /// Appends to the wave lists without clearing them, so loading two sheets, or one sheet twice,
  /// leaves the waves of both in the lists. With LoadDefault false, the stage-wide fields and
  /// playoptionData keep their current values and only waves are added.
  /// </summary>
  public void LoadTextAsset(TextAsset Sheet, bool LoadDefault, bool Origin) {
    string Temp = string.Empty;

    // The sheet is first treated as Base64 text whose UTF-8 content goes through Mng_Encryption.
    // If any step throws, such as FromBase64String on plain JSON, the raw text is parsed instead,
    // so both forms of sheet load.
    try {
      string encodeData = System.Text.UTF8Encoding.UTF8.GetString(System.Convert.FromBase64String(Sheet.text));
      Temp = Mng_Encryption.Instance.GetDecodeData(encodeData);
    } catch {
      Temp = Sheet.text;
    }

    // If the text is not a JSON object, the as cast gives null and the first obj[...] lookup below
    // throws NullReferenceException.
    Hashtable obj = JSON.JsonDecode(Temp) as Hashtable;

    if( Origin ) {
      if( LoadDefault ) {
        missionLevel = (MissionLevel)System.Convert.ToInt32(obj["missionLevel"]);
        EpisodeIndex = System.Convert.ToInt32(obj["EpisodeIndex"]);
        StageIndex = System.Convert.ToInt32(obj["StageIndex"]);
        MapIndex = System.Convert.ToInt32(obj["MapIndex"]);
        
        dayTime = (DayTime)System.Convert.ToInt32(obj["dayTime"]);
        weather = (Weather)System.Convert.ToInt32(obj["weather"]);
 
        WeatherRate = (float)System.Convert.ToDouble(obj["WeatherRate"]);
        MinWeatherEffectTime = (float)System.Convert.ToDouble(obj["MinWeatherEffectTime"]);
        MaxWeatherEffectTime = (float)System.Convert.ToDouble(obj["MaxWeatherEffectTime"]);
        weatherValue = (float)System.Convert.ToDouble(obj["weatherValue"]);
        ScreenRate = (float)System.Convert.ToDouble(obj["ScreenRate"]);
        SpeedRate = (float)System.Convert.ToDouble(obj["SpeedRate"]);
        ShipLife = System.Convert.ToInt32(obj["ShipLife"]);
        StartTime = (float)System.Convert.ToDouble(obj["StartTime"]);
        FinishTime = (float)System.Convert.ToDouble(obj["FinishTime"]);
        Seed = System.Convert.ToInt32(obj["Seed"]);

        // Unlike the scalar fields, this key is required when LoadDefault is true. If it is
        // missing, playoption is null and the next lookup throws.
        Hashtable playoption = (Hashtable)obj["PlayOptionData"];
        playoptionData = new PlayOptionData();
        playoptionData.playType = (PlayType)System.Convert.ToInt32(playoption["playType"]);
        playoptionData.earthPosition = (EarthPosition)System.Convert.ToInt32(playoption["earthPosition"]);
        playoptionData.OceanHero_EarthMovingSpeed = (float)System.Convert.ToDouble(playoption["OceanHero_EarthMovingSpeed"]);
        playoptionData.OceanHero_EarthEndPos = (float)System.Convert.ToDouble(playoption["OceanHero_EarthEndPos"]);
        playoptionData.SafeReturn_Count = System.Convert.ToInt32(playoption["SafeReturn_Count"]);
        playoptionData.LimitedChance_Count = System.Convert.ToInt32(playoption["LimitedChance_Count"]);
        playoptionData.WaveLevel = System.Convert.ToInt32(playoption["WaveLevel"]);
        playoptionData.PetCount = System.Convert.ToInt32(playoption["PetCount"]);
      }
  
      // Clearing the fresh ArrayList does nothing. Each later Clear empties the array from the
      // previous key inside the decoded Hashtable, after its entries have already been copied into
      // the lists.
      ArrayList List = new ArrayList();

      if( List != null )
        List.Clear();
  
      // A missing key gives null and the section is skipped. A value that is not a JSON array
      // throws InvalidCastException. Null elements are skipped, but an element that is not an
      // object throws at the Hashtable cast.
      List = (ArrayList)obj["WaveCutLine"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            WaveCutLine data = new WaveCutLine();
            // Only StartTime is filled on each cut line, from the value that LoadWaveCutLine reads
            // using the long-key format.
            data.StartTime = NormalWaveData.LoadWaveCutLine(ht, true);
            listWaveCutLine.Add(data);
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      // The wave sections from here on share one pattern: read the array under the type's key,
      // parse each object with its loader in long-key form, and append it to that type's list.
      List = (ArrayList)obj["Apple"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listApple.Add(LoadWaveOfApple(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Orange"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listOrange.Add(LoadWaveOfOrange(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Strawberry"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listStrawberry.Add(LoadWaveOfStrawberry(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Pineapple"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listPineapple.Add(LoadWaveOfPineapple(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Watermelon"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listWatermelon.Add(LoadWaveOfWatermelon(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Grape"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listGrape.Add(LoadWaveOfGrape(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["DragonFruit"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listDragonFruit.Add(LoadWaveOfDragonFruit(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Peach"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listPeach.Add(LoadWaveOfPeach(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Banana"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listBanana.Add(LoadWaveOfBanana(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Kiwano"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listKiwano.Add(LoadWaveOfKiwano(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["OnebyOne"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listOnebyOne.Add(LoadWaveOfOnebyOne(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Horizontal"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            // Horizontal entries go through LoadSetOfHorizontal and are stored as sets, matching
            // the SetOfHorizontals type used by AddWaveHorizontal.
            listHorizontal.Add(LoadSetOfHorizontal(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["DropShip"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listDropShip.Add(LoadWaveOfDropShip(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Boss"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listBoss.Add(LoadWaveOfBoss(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["StarFruit"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listStarFruit.Add(LoadWaveOfStarFruit(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      // Ship and Shield arrays are read last, but their position in the sequence does not matter
      // because each section writes only to its own list.
      List = (ArrayList)obj["Ship"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listShip.Add(LoadWaveOfShip(ht, true));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["Shield"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listShield.Add(LoadWaveOfShield(ht, true));
          }
        }
      }
    } else {
      // This short-key branch sets the same fields in the same order as the long-key branch. For
      // example, "M" is missionLevel, "MT" is MapIndex, "MWE"/"XWE" are the minimum and maximum
      // weather effect times, and "PD" holds the play options.
      if( LoadDefault ) {
        missionLevel = (MissionLevel)System.Convert.ToInt32(obj["M"]);
        EpisodeIndex = System.Convert.ToInt32(obj["E"]);
        StageIndex = System.Convert.ToInt32(obj["S"]);
        MapIndex = System.Convert.ToInt32(obj["MT"]);
        
        dayTime = (DayTime)System.Convert.ToInt32(obj["DT"]);
        weather = (Weather)System.Convert.ToInt32(obj["WT"]);

        WeatherRate = (float)System.Convert.ToDouble(obj["WR"]);
        MinWeatherEffectTime = (float)System.Convert.ToDouble(obj["MWE"]);
        MaxWeatherEffectTime = (float)System.Convert.ToDouble(obj["XWE"]);
        weatherValue = (float)System.Convert.ToDouble(obj["WV"]);
        ScreenRate = (float)System.Convert.ToDouble(obj["SR"]);
        SpeedRate = (float)System.Convert.ToDouble(obj["SPR"]);
        ShipLife = System.Convert.ToInt32(obj["SL"]);
        StartTime = (float)System.Convert.ToDouble(obj["ST"]);
        FinishTime = (float)System.Convert.ToDouble(obj["FT"]);
        Seed = System.Convert.ToInt32(obj["SD"]);

        // As in the long-key branch, a missing "PD" object makes the following lookups throw.
        Hashtable playoption = (Hashtable)obj["PD"];
        playoptionData = new PlayOptionData();
        playoptionData.playType = (PlayType)System.Convert.ToInt32(playoption["PT"]);
        playoptionData.earthPosition = (EarthPosition)System.Convert.ToInt32(playoption["EP"]);
        playoptionData.OceanHero_EarthMovingSpeed = (float)System.Convert.ToDouble(playoption["MS"]);
        playoptionData.OceanHero_EarthEndPos = (float)System.Convert.ToDouble(playoption["OEP"]);

        playoptionData.SafeReturn_Count = System.Convert.ToInt32(playoption["SC"]);
        playoptionData.LimitedChance_Count = System.Convert.ToInt32(playoption["LC"]);
        playoptionData.WaveLevel = System.Convert.ToInt32(playoption["WL"]);
        playoptionData.PetCount = System.Convert.ToInt32(playoption["PC"]);
      }
  
      // Same cut-line and wave sequence as above, using short keys and passing false, so each
      // loader reads the abbreviated key set.
      ArrayList List = new ArrayList();
      if( List != null )
        List.Clear();
  
      // "WC" holds the cut lines, and each one is parsed with LoadWaveCutLine in short-key form.
      List = (ArrayList)obj["WC"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            WaveCutLine data = new WaveCutLine();
            data.StartTime = NormalWaveData.LoadWaveCutLine(ht, false);
            listWaveCutLine.Add(data);
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      // The wave keys run in the same order as the long-key branch: "AP" apple, "OR" orange, "SB"
      // strawberry, "PA" pineapple, "WM" watermelon, and so on down to "SH" shield.
      List = (ArrayList)obj["AP"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listApple.Add(LoadWaveOfApple(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["OR"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listOrange.Add(LoadWaveOfOrange(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["SB"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listStrawberry.Add(LoadWaveOfStrawberry(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["PA"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listPineapple.Add(LoadWaveOfPineapple(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["WM"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listWatermelon.Add(LoadWaveOfWatermelon(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["GP"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listGrape.Add(LoadWaveOfGrape(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["DF"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listDragonFruit.Add(LoadWaveOfDragonFruit(ht, false));
          }
        }
      }
  
      if( List != null )
        List.Clear();
  
      List = (ArrayList)obj["PE"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listPeach.Add(LoadWaveOfPeach(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["BN"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listBanana.Add(LoadWaveOfBanana(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["KN"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listKiwano.Add(LoadWaveOfKiwano(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["OO"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listOnebyOne.Add(LoadWaveOfOnebyOne(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      // "HT" here is the horizontal array at the top level. Keys are looked up per Hashtable, so a
      // short key reused inside a wave object does not clash with one at the top level.
      List = (ArrayList)obj["HT"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listHorizontal.Add(LoadSetOfHorizontal(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["DS"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listDropShip.Add(LoadWaveOfDropShip(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["BS"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listBoss.Add(LoadWaveOfBoss(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["SF"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listStarFruit.Add(LoadWaveOfStarFruit(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["SP"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listShip.Add(LoadWaveOfShip(ht, false));
          }
        }
      }

      if( List != null )
        List.Clear();

      List = (ArrayList)obj["SH"];
      if( List != null && List.Count > 0 ) {
        for( int i = 0; i < List.Count; ++i ) {
          Hashtable ht = (Hashtable)List[i];
          if( ht != null ) {
            listShield.Add(LoadWaveOfShield(ht, false));
          }
        }
      }
    }

  }

  /// <summary>
  /// Builds a new wave from one JSON object, and LoadTextAsset stores the result in listApple.
  /// Origin true reads the long key names and false reads the abbreviated ones. Both branches
  /// assign the same fields in the same order.
  /// </summary>
  static public WaveOfAppleWatermelon LoadWaveOfApple(Hashtable ht, bool Origin) {
    WaveOfAppleWatermelon wd = new WaveOfAppleWatermelon();
    if( Origin ) {
      // This is the only field that needs its key: if "WaveName" is missing, ToString on null
      // throws. Missing numeric fields become 0 through Convert.
      wd.WaveName = ht["WaveName"].ToString();
      wd.RandomSpawn = System.Convert.ToInt32(ht["RandomSpawn"]);
      wd.RateOfSpawn = (float)System.Convert.ToDouble(ht["RateOfSpawn"]);
      // Convert.ToBoolean gives false for a missing key and accepts a JSON bool. A string other
      // than "true" or "false" throws FormatException.
      wd.RandomStartTime = System.Convert.ToBoolean(ht["RandomStartTime"]);
      wd.PreventOverlap = (float)System.Convert.ToDouble(ht["PreventOverlap"]);
      wd.StartTime = (float)System.Convert.ToDouble(ht["StartTime"]);
      wd.LastTime = (float)System.Convert.ToDouble(ht["LastTime"]);
      wd.MinIntervalTime = (float)System.Convert.ToDouble(ht["MinIntervalTime"]);
      wd.MaxIntervalTime = (float)System.Convert.ToDouble(ht["MaxIntervalTime"]);
      wd.Level = System.Convert.ToInt32(ht["Level"]);
      wd.RateOfEasy = (float)System.Convert.ToDouble(ht["RateOfEasy"]);
      wd.RateOfNormal = (float)System.Convert.ToDouble(ht["RateOfNormal"]);
      wd.RateOfHard = (float)System.Convert.ToDouble(ht["RateOfHard"]);
      // The integer is cast to SpawnType unchecked, so a number with no matching enum member is
      // stored as it is.
      wd.spawnType = (SpawnType)System.Convert.ToInt32(ht["spawnType"]);
      wd.spawnposX = (float)System.Convert.ToDouble(ht["spawnposX"]);
      wd.spawnposY = (float)System.Convert.ToDouble(ht["spawnposY"]);
      wd.RateOfPattern = (float)System.Convert.ToDouble(ht["RateOfPattern"]);
      wd.RateOfSpecial = (float)System.Convert.ToDouble(ht["RateOfSpecial"]);
      wd.RateOfCrowd = (float)System.Convert.ToDouble(ht["RateOfCrowd"]);
      wd.Index = System.Convert.ToInt32(ht["Index"]);
      wd.SpawnPos = (float)System.Convert.ToDouble(ht["SpawnPos"]);
      wd.enemyClass = System.Convert.ToInt32(ht["enemyClass"]);
    } else {
      // Abbreviated keys are scoped to this wave object. "MT" here is MinIntervalTime and "XT" is
      // MaxIntervalTime, even though "MT" means MapIndex at the top level of the sheet.
      wd.WaveName = ht["WN"].ToString();
      wd.RandomSpawn = System.Convert.ToInt32(ht["RD"]);
      wd.RateOfSpawn = (float)System.Convert.ToDouble(ht["RS"]);
      wd.RandomStartTime = System.Convert.ToBoolean(ht["RST"]);
      wd.PreventOverlap = (float)System.Convert.ToDouble(ht["PO"]);
      wd.StartTime = (float)System.Convert.ToDouble(ht["ST"]);
      wd.LastTime = (float)System.Convert.ToDouble(ht["LT"]);
      wd.MinIntervalTime = (float)System.Convert.ToDouble(ht["MT"]);

      wd.MaxIntervalTime = (float)System.Convert.ToDouble(ht["XT"]);
      wd.Level = System.Convert.ToInt32(ht["L"]);
      wd.RateOfEasy = (float)System.Convert.ToDouble(ht["RE"]);
      wd.RateOfNormal = (float)System.Convert.ToDouble(ht["RN"]);
      wd.RateOfHard = (float)System.Convert.ToDouble(ht["RH"]);
      wd.spawnType = (SpawnType)System.Convert.ToInt32(ht["SPT"]);
      wd.spawnposX = (float)System.Convert.ToDouble(ht["SX"]);
      wd.spawnposY = (float)System.Convert.ToDouble(ht["SY"]);
      wd.RateOfPattern = (float)System.Convert.ToDouble(ht["RP"]);
      wd.RateOfSpecial = (float)System.Convert.ToDouble(ht["ROS"]);
      wd.RateOfCrowd = (float)System.Convert.ToDouble(ht["RC"]);
      wd.Index = System.Convert.ToInt32(ht["I"]);

      // "SP" is the spawn position inside a wave object, while at the top level the same key holds
      // the ship array.
      wd.SpawnPos = (float)System.Convert.ToDouble(ht["SP"]);
      wd.enemyClass = System.Convert.ToInt32(ht["C"]);
    }

    // The wave returned here is not validated. CheckAvailableAddToList runs only on the AddWave
    // path, so loaded waves enter the lists even when their values would fail that check.
    return wd;
  }
}
