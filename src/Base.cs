/*
 * Encodes nucleotides as bit flags, so each ambiguity code is the union of the A, G, C and T bits
 * it covers, and U shares T's bit.
 */
using PVS;

namespace FSFinder{
    public enum Base : byte { NUN = 0, A = 1, G = 1 << 1, C = 1 << 2, T = 1 << 3, U = T, R = A + G, Y = C + T, M = A + C, K = G + T, S = G + C, W = A + T, H = A + C + T, B = G + C + T, V = A + G + C, D = A + G + T, N = A + G + C + T, CANONICAL_AU = W, CANONICAL_CG = S, NODATA = NUN }

}
