/*
 * Joins two depots through their choke points, stores the pair with the lower choke point ID
 * first, and registers itself with both choke points. It also registers with the firebases between
 * them when both exist. State is worked out on each read from the owners, controllers, brigades
 * and frontline status of the two ends. Owner and NonOwner build on State and the open firebase.
 * Equality, hashing and ordering all use the combined ID, and enumerating a link yields its two
 * choke points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dravolia.WiretapAPI
{
    public class SupplyLink: IComparable<SupplyLink>, IEnumerable<ChokePoint>
    {
        private ChokePoint cpA, cpB;
        private Depot depotA, depotB;
        private Firebase fbA, fbB;

        public SupplyLink(Depot depot1, Depot depot2)
        {
            var cp1 = depot1.ChokePoint;
            var cp2 = depot2.ChokePoint;

            // Sorting by ID makes the link the same whichever depot comes first. For example, IDs
            // 7 and 3 give cpA = 3 and cpB = 7. Equal IDs take the else branch.
            if (cp1.ID < cp2.ID)
            {
                cpA = cp1;
                cpB = cp2;
                depotA = depot1;
                depotB = depot2;
            }
            else
            {
                cpA = cp2;
                cpB = cp1;
                depotA = depot2;
                depotB = depot1;
            }
            // fbB comes from fbA's LinkedFirebase, so it stays null whenever fbA is null.
            fbA = ChokePointA.GetFirebaseTo(ChokePointB);
            fbB = fbA?.LinkedFirebase;

            // The firebases are registered only when both ends exist, which keeps both firebases
            // registered or neither.
            cpA.AddLink(this);
            cpB.AddLink(this);
            if (HasFirebases)
            {
                fbA.AddLink(this);
                fbB.AddLink(this);
            }
        }

        /// <summary>
        /// Choke points 3 and 7 give 30007. Two distinct pairs get distinct IDs only while every
        /// choke point ID is below 10000.
        /// </summary>
        public int ID => cpA.ID * 10000 + cpB.ID;
        public ChokePoint ChokePointA => cpA;
        public ChokePoint ChokePointB => cpB;
        public Depot DepotA => depotA;
        public Depot DepotB => depotB;
        public Firebase FirebaseA => fbA;
        public Firebase FirebaseB => fbB;

        public bool IsActive => State != FirebaseState.Inactive;
        public bool IsFriendly => Misc.AreFriendly(cpA.Owner, cpB.Owner);
        public bool HasFirebases => fbA != null && fbB != null;
        /// <summary>
        /// When both firebases are open, fbA is returned.
        /// </summary>
        public Firebase OpenFirebase
        {
            get
            {
                if (!HasFirebases) return null;
                if (!IsActive) return null;
                if (fbA.IsOpen) return fbA;
                if (fbB.IsOpen) return fbB;
                return null;
            }
        }

        public FirebaseState State
        {
            get
            {
                // The checks run in order and the first match wins, so an "NF" owner at either end
                // overrides everything below.
                if (cpA.Owner.Abbr == "NF" || cpB.Owner.Abbr == "NF") return FirebaseState.Inactive;

                // Both ends being held against their owner's side makes the link inactive.
                if (cpA.Owner.Side != cpA.Controller.Side && cpB.Owner.Side != cpB.Controller.Side)
                        return FirebaseState.Inactive;

                if (cpA.Owner.Side != cpB.Owner.Side) return FirebaseState.Offensive;
                if (cpA.Controller.Side != cpB.Controller.Side) return FirebaseState.Defensive;

                // Brigade needs a brigade at one end and a frontline at the other with no deployed
                // HC units. The A end is tested first.
                if (cpA.HasArmyBrigade && cpB.IsFrontline && cpB.DeployedHCUnits.Count == 0) return FirebaseState.Brigade;
                if (cpB.HasArmyBrigade && cpA.IsFrontline && cpA.DeployedHCUnits.Count == 0) return FirebaseState.Brigade;

                return FirebaseState.Inactive;
            }
        }

        public Country Owner
        {
            get
            {
                if (State == FirebaseState.Inactive || OpenFirebase == null) return Country.None;

                if (State == FirebaseState.Offensive) return OpenFirebase.ChokePoint.Owner;
                if (State == FirebaseState.Defensive) return OpenFirebase.ChokePoint.Controller;

                // This is the same test as the first Brigade check, so fbA is picked in that case
                // and fbB otherwise. The firebase's linked choke point is treated as the
                // frontline.
                var firebase = ChokePointA.HasArmyBrigade && ChokePointB.IsFrontline && ChokePointB.DeployedHCUnits.Count == 0 ? fbA : fbB;
                var frontlineCP = firebase.LinkedChokePoint;
                if (firebase.IsOpen) return frontlineCP.Owner;
                else return frontlineCP.LinkedChokePoints.First(cp => cp.Owner.Side != frontlineCP.Owner.Side).Owner;
            }
        }

        public Country NonOwner
        {
            get
            {
                if (State == FirebaseState.Inactive || OpenFirebase == null) return Country.None;

                if (State == FirebaseState.Offensive) return OpenFirebase.LinkedChokePoint.Owner;
                if (State == FirebaseState.Defensive) return OpenFirebase.LinkedChokePoint.Controller;

                // This mirrors Owner with the open and closed answers swapped.
                var firebase = ChokePointA.HasArmyBrigade && ChokePointB.IsFrontline && ChokePointB.DeployedHCUnits.Count == 0 ? fbA : fbB;
                var frontlineCP = firebase.LinkedChokePoint;
                if (firebase.IsOpen) return frontlineCP.LinkedChokePoints.First(cp => cp.Owner.Side != frontlineCP.Owner.Side).Owner;
                else return frontlineCP.Owner;
            }
        }

        public Side Side
        {
            get => Owner.Side;
            set
            {
                // Any other side flips only fbA's open flag, which changes which firebase
                // OpenFirebase reports.
                if (value == Side || value == Side.Neutral) return;
                fbA.IsOpen = !fbA.IsOpen;
            }
        }

        /// <summary>
        /// Returns the firebase at cp's own end, while GetFirebaseTo returns the one at the far
        /// end. Both throw for a choke point outside this link.
        /// </summary>
        public Firebase GetFirebaseFrom(ChokePoint cp)
        {
            if (cp == cpA) return fbA;
            if (cp == cpB) return fbB;

            throw new ArgumentException();
        }

        public Firebase GetFirebaseTo(ChokePoint cp)
        {
            if (cp == cpA) return fbB;
            if (cp == cpB) return fbA;

            throw new ArgumentException();
        }

        /// <summary>
        /// After this call, ID, State and most other members dereference null fields and throw.
        /// </summary>
        public void Cleanup()
        {
            cpA = null;
            cpB = null;
            depotA = null;
            depotB = null;
            fbA = null;
            fbB = null;
        }

        public override string ToString()
        {
            return $"{ChokePointA} - {ChokePointB}";
        }
        /// <summary>
        /// Two separate instances over the same choke point pair are equal.
        /// </summary>
        public override bool Equals(object obj) => obj is SupplyLink && ID == ((SupplyLink)obj).ID;
        public override int GetHashCode() => ID;
        public static bool operator ==(SupplyLink a, SupplyLink b)
        {
            if (a is null) return b is null;
            return a.Equals(b);
        }
        public static bool operator !=(SupplyLink a, SupplyLink b)
        {
            if (a is null) return !(b is null);
            return !a.Equals(b);
        }

        public int CompareTo(SupplyLink other)
        {
            // A null link sorts before every link.
            if (other == null) return 1;

            return ID.CompareTo(other.ID);
        }

        // Forwards IEnumerable
        public IEnumerator<ChokePoint> GetEnumerator()
        {
            yield return cpA;
            yield return cpB;
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
