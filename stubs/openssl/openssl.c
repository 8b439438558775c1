/*
 * Stand-in for the native "openssl.dll" that OpenSSLManager calls: a small wrapper over OpenSSL's
 * libcrypto with the four functions it imports. AES-256-CBC; key and IV come from the key text and
 * the salt through PBKDF2-HMAC-SHA256. The buffer functions take and give Base64 text; the returned
 * string lives until the calling thread's next buffer call. Built by OpenSSLManager.csproj into
 * libopenssl.so, the name Mono loads for "openssl.dll".
 */
#include <stdbool.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <openssl/evp.h>

#define ITERATIONS 10000

static __thread char *result;

static EVP_CIPHER_CTX *new_context(const char *psw, const char *salt, int enc)
{
    unsigned char keyiv[48];
    if (!PKCS5_PBKDF2_HMAC(psw, (int)strlen(psw), (const unsigned char *)salt, (int)strlen(salt),
                           ITERATIONS, EVP_sha256(), sizeof keyiv, keyiv))
        return NULL;
    EVP_CIPHER_CTX *ctx = EVP_CIPHER_CTX_new();
    if (ctx && !EVP_CipherInit_ex(ctx, EVP_aes_256_cbc(), NULL, keyiv, keyiv + 32, enc))
    {
        EVP_CIPHER_CTX_free(ctx);
        ctx = NULL;
    }
    return ctx;
}

static bool crypt_file(const char *inFile, const char *outFile, const char *psw, const char *salt, int enc)
{
    EVP_CIPHER_CTX *ctx = new_context(psw, salt, enc);
    FILE *in = fopen(inFile, "rb");
    FILE *out = fopen(outFile, "wb");
    bool ok = ctx && in && out;
    unsigned char buf[4096], outBuf[4096 + EVP_MAX_BLOCK_LENGTH];
    size_t n;
    int len;

    while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0)
        ok = EVP_CipherUpdate(ctx, outBuf, &len, buf, (int)n) && fwrite(outBuf, 1, len, out) == (size_t)len;
    ok = ok && !ferror(in) && EVP_CipherFinal_ex(ctx, outBuf, &len) && fwrite(outBuf, 1, len, out) == (size_t)len;

    if (in)
        fclose(in);
    if (out && fclose(out) != 0)
        ok = false;
    if (!ok && out)
        remove(outFile);
    EVP_CIPHER_CTX_free(ctx);
    return ok;
}

/* Runs the cipher over data; returns a malloc'd buffer and its length, or NULL. */
static unsigned char *crypt_buffer(const unsigned char *data, int size, const char *psw, const char *salt, int enc, int *outSize)
{
    EVP_CIPHER_CTX *ctx = new_context(psw, salt, enc);
    unsigned char *out = ctx ? malloc(size + EVP_MAX_BLOCK_LENGTH + 1) : NULL;
    int len, fin;

    if (out && !(EVP_CipherUpdate(ctx, out, &len, data, size) && EVP_CipherFinal_ex(ctx, out + len, &fin)))
    {
        free(out);
        out = NULL;
    }
    if (out)
        *outSize = len + fin;
    EVP_CIPHER_CTX_free(ctx);
    return out;
}

static char *keep(char *text)
{
    free(result);
    result = text;
    return text;
}

bool encrypt_file_AES_256(const char *inFile, const char *outFile, const char *psw, const char *salt)
{
    return crypt_file(inFile, outFile, psw, salt, 1);
}

bool decrypt_file_AES_256(const char *inFile, const char *outFile, const char *psw, const char *salt)
{
    return crypt_file(inFile, outFile, psw, salt, 0);
}

char *encrypt_buffer_AES_256(const char *buff, const char *psw, const char *salt)
{
    int size;
    unsigned char *cipher = crypt_buffer((const unsigned char *)buff, (int)strlen(buff), psw, salt, 1, &size);
    char *text = cipher ? malloc(4 * ((size + 2) / 3) + 1) : NULL;

    if (text)
        EVP_EncodeBlock((unsigned char *)text, cipher, size);
    free(cipher);
    return keep(text);
}

char *decrypt_buffer_AES_256(const char *buff, const char *psw, const char *salt)
{
    int length = (int)strlen(buff);
    unsigned char *cipher = malloc(3 * (length / 4) + 1);
    int size = cipher ? EVP_DecodeBlock(cipher, (const unsigned char *)buff, length) : -1;
    unsigned char *clear = NULL;

    if (size >= 0 && length % 4 == 0)
    {
        /* EVP_DecodeBlock counts the padding as zero bytes. */
        for (int i = length - 1; i >= 0 && buff[i] == '='; i--)
            size--;
        clear = crypt_buffer(cipher, size, psw, salt, 0, &size);
        if (clear)
            clear[size] = '\0';
    }
    free(cipher);
    return keep((char *)clear);
}
