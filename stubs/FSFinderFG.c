/*
 * Stand-in for the native gene finder that GeneFromDLL calls (FSFinderFG.dll on Windows); the
 * maker's own library can't be had, so this is a plain ORF finder with the same two entry points.
 *
 * findgene reads a FASTA file and, in each of the three forward frames, takes the first ATG after a
 * stop codon (or the sequence start) up to the next in-frame stop codon as a gene when it is at
 * least MIN_GENE_CODONS codons long. Positions are 1-based: start is the first base of the ATG,
 * end the last base before the stop codon. Array k holds the genes whose start lies in frame k + 1
 * (start % 3 == (k + 1) % 3) and resultLength[k] their number. A file it can't read gives no genes
 * and a line in errorName. deleteGeneData frees what findgene gave.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MIN_GENE_CODONS 50

typedef struct {
	int start;
	int end;
} Fsfinder_Gene;

static char *read_fasta(const char *fileName, int *length)
{
	FILE *in = fopen(fileName, "r");
	if (in == NULL)
		return NULL;
	int size = 0, capacity = 1024, c, header = 0, lineStart = 1;
	char *seq = malloc(capacity);
	while ((c = fgetc(in)) != EOF) {
		if (lineStart && c == '>')
			header = 1;
		lineStart = c == '\n';
		if (lineStart)
			header = 0;
		if (header || !isalpha(c))
			continue;
		if (size == capacity)
			seq = realloc(seq, capacity *= 2);
		c = toupper(c);
		seq[size++] = c == 'U' ? 'T' : c;
	}
	fclose(in);
	*length = size;
	return seq;
}

static int is_stop(const char *s)
{
	return s[0] == 'T' && ((s[1] == 'A' && (s[2] == 'A' || s[2] == 'G')) || (s[1] == 'G' && s[2] == 'A'));
}

Fsfinder_Gene **findgene(const char *fileName, const char *errorName, int *resultLength)
{
	Fsfinder_Gene **genes = calloc(3, sizeof(Fsfinder_Gene *));
	int length = 0;
	char *seq = read_fasta(fileName, &length);
	if (seq == NULL) {
		FILE *error = fopen(errorName, "w");
		if (error != NULL) {
			fprintf(error, "can't read %s\n", fileName);
			fclose(error);
		}
	}
	for (int k = 0; k < 3; k++) {
		int count = 0;
		/* A frame holds at most one gene in every MIN_GENE_CODONS codons. */
		genes[k] = malloc((length / (3 * MIN_GENE_CODONS) + 1) * sizeof(Fsfinder_Gene));
		int start = -1;
		for (int i = k; seq != NULL && i + 3 <= length; i += 3) {
			if (start < 0 && strncmp(seq + i, "ATG", 3) == 0) {
				start = i;
			} else if (is_stop(seq + i)) {
				if (start >= 0 && (i - start) / 3 >= MIN_GENE_CODONS) {
					genes[k][count].start = start + 1;
					genes[k][count].end = i;
					count++;
				}
				start = -1;
			}
		}
		resultLength[k] = count;
	}
	free(seq);
	return genes;
}

void deleteGeneData(Fsfinder_Gene **fg)
{
	for (int k = 0; k < 3; k++)
		free(fg[k]);
	free(fg);
}
