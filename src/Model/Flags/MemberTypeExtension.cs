/*
 * Turns MemberType into the text stored for it and into the labels shown for it, with some labels
 * chosen from system configuration. Each configuration-aware method takes an optional
 * SystemConfiguration and uses DbLogon.SystemConfiguration when none is passed, so a caller can
 * supply its own. ToDatabaseString and FromDatabaseString pair "Member" with Main and "Client"
 * with Branch. Every other member writes "Prospect", and any other text reads back as Standalone.
 * GetBuyingGroupPrompt and GetRelationship both give the SolraTec setting priority over the floor
 * club flags.
 */
namespace Zenlavo.Model.Flags {
    using Zenlavo.Settings;
    using Zenlavo.Database;

#pragma warning disable IDE1006
    public static class MemberTypeExtension {
        public static string ToDatabaseString(this MemberType memberType, SystemConfiguration systemConfiguration = null) {
            string result = "";
            if(systemConfiguration == null) {
                systemConfiguration = DbLogon.SystemConfiguration;
            }

            // Both branches write the same words, so the stored text does not depend on the
            // SolraTec setting, though the configuration is still read here.
            if (systemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse) {
                if(memberType == MemberType.Main) {
                    result = "Member";
                }
                else if (memberType == MemberType.Branch) {
                    result = "Client";
                }
                else {
                    result = "Prospect";
                }
            }
            else {
                if (memberType == MemberType.Main) {
                    result = "Member";
                }
                else if (memberType == MemberType.Branch) {
                    result = "Client";
                }
                else {
                    result = "Prospect";
                }
            }
            return result;
        }

        public static MemberType FromDatabaseString(string memberType) {
            // Null or blank becomes "", and other text is lower-cased and trimmed, so " CLIENT "
            // reads as Branch while "Prospect" and "" both fall to Standalone.
            if (!string.IsNullOrWhiteSpace(memberType))
                memberType = memberType.ToLower().Trim();
            else
                memberType = "";

            MemberType result;
            switch (memberType) {
                case "member":
                    result = MemberType.Main;
                    break;
                case "client":
                    result = MemberType.Branch;
                    break;
                default:
                    result = MemberType.Standalone;
                    break;
            }
            
            return result;
        }

        /// <summary>
        /// NOTE: "Relationship" was replaced with "Person Type" - see GetRelationship()
        /// </summary>
        /// <param name="memberType"></param>
        /// <returns></returns>
        public static string GetBuyingGroupPrompt(this MemberType memberType, SystemConfiguration systemConfiguration = null) {
            // Within each case the order is SolraTec, then FloorClubAvailable, then
            // FloorCoAvailable, then the label from CustomerSettings. For example, with SolraTec
            // off and the floor club on, Branch shows "Referral", but turning SolraTec on makes it
            // "Client".
            string result = "";
            if (systemConfiguration == null) {
                systemConfiguration = DbLogon.SystemConfiguration;
            }
            // A MemberType outside these three cases returns "".
            switch (memberType) {
                case MemberType.Main:
                    if (systemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse) {
                        result = "Member";
                    }
                    else if (systemConfiguration.CommonSettings.FloorClubAvailable) {
                        result = "Member";
                    }
                    else if (systemConfiguration.CommonSettings.FloorCoAvailable) {
                        result = "Member";
                    }
                    else {
                        // CustomerSettings is handed the configuration resolved above, so a
                        // caller-supplied configuration also reaches the label lookup.
                        result = systemConfiguration.CustomerSettings.GetMainLabel(systemConfiguration);
                    }
                    break;
                case MemberType.Branch:
                    if (systemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse) {
                        result = "Client";
                    }
                    else if (systemConfiguration.CommonSettings.FloorClubAvailable) {
                        result = "Referral";
                    }
                    else if (systemConfiguration.CommonSettings.FloorCoAvailable) {
                        result = "Guest";
                    }
                    else {
                        result = systemConfiguration.CustomerSettings.GetBranchLabel(systemConfiguration);
                    }
                    break;
                case MemberType.Standalone:
                    if (systemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse) {
                        result = "Prospect";
                    }
                    else if (systemConfiguration.CommonSettings.FloorClubAvailable) {
                        result = "Potential";
                    }
                    else if (systemConfiguration.CommonSettings.FloorCoAvailable) {
                        result = "Potential";
                    }
                    else {
                        result = systemConfiguration.CustomerSettings.GetStandaloneLabel(systemConfiguration);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// NOTE: this changes where we use this to show "Person Type"
        /// </summary>
        /// <param name="systemConfiguration"></param>
        /// <returns></returns>
        public static string GetRelationship(SystemConfiguration systemConfiguration = null) {
            if (systemConfiguration == null) {
                systemConfiguration = DbLogon.SystemConfiguration;
            }
            string result;
            // SolraTec wins; otherwise any of the floor club, floor co or ZenlavoReferral flags
            // gives "Buyer Type". ZenlavoReferral is checked here, though GetBuyingGroupPrompt
            // does not read it.
            if (systemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse) {
                result = "Person Type";
            }
            else if(systemConfiguration.CommonSettings.FloorClubAvailable 
                || systemConfiguration.CommonSettings.FloorCoAvailable
                || systemConfiguration.CommonSettings.ZenlavoReferral) {
                result = "Buyer Type";
            }
            else {
                result = "Relationship";
            }
            return result;
        }

    }
#pragma warning restore IDE1006
}
