/*
 * A value type that pairs a card with a float strength score; the constructor sets both together.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    internal struct ClientCardStrength
    {
        public float Strength;
        public ClientCard ClientCard;

        public ClientCardStrength(float strength, ClientCard card)
        {
            Strength = strength;
            ClientCard = card;
        }
    }
}
