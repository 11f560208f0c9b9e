/*
 * Applies configurable random damage to a list of tokens: each mangler name in the settings map
 * holds a percentage from 0 to 100, and tokenize runs every mangler whose percentage is above zero
 * over a shared working list. Settings arrive as a whitespace-separated string of name-percent
 * pairs, parsed by the string constructor or by enableMangler; each parse first zeroes every
 * entry, and the word null switches mangling off. tokenize first copies the non-empty tokens into
 * tokenVector, which all mangler methods share. Most manglers remove the tokens they pick and put
 * altered copies into a fresh vector that is appended afterwards, while the deletion and merge
 * manglers edit tokenVector in place. The random source can be swapped with setRNG, and
 * changeToken draws its replacements from the token list passed to enableMangler.
 */
using java.util;
using java.lang;
using net.sf.classifier4J.summariser;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.tokenizers
{
    [System.Serializable]
    public partial class FileManglerTokenizer : Tokenizer
    {
        private const long serialVersionUID = 5750194440419510989L;
        /// <summary>
        /// Source of every random choice; given the same input, a seeded Random set through setRNG
        /// makes the manglers pick the same positions on each run.
        /// </summary>
        private Random random;

        /// <summary>
        /// Pool of replacement tokens for changeToken, set only by enableMangler; while it is null
        /// or empty, changeToken does nothing.
        /// </summary>
        private List tokensList;

        /// <summary>
        /// When true, tokenize only filters out empty-named tokens and runs no mangler.
        /// </summary>
        private bool nullProcess;
        /// <summary>
        /// Space-joined text of the working tokens, written by tokensToSentences and read right
        /// after by summaryReduce.
        /// </summary>
        private string tokensAsString;

        /// <summary>
        /// Maps each mangler name to its percentage as a Float; the keys it holds are the only
        /// names validateMangler accepts.
        /// </summary>
        internal Map map;

        /// <summary>
        /// Working list shared by tokenize and every mangler method; it is rebuilt on each tokenize
        /// call.
        /// </summary>
        internal List tokenVector;

        /// <summary>
        /// Keeps the keys but zeroes every percentage, so each entry counts as unused again and
        /// tokenize skips it.
        /// </summary>
        private void clearManglerSettings()
        {
            Iterator iterator = map.entrySet().iterator();
            while (iterator.hasNext())
            {
                Map.Entry setting = (Map.Entry)iterator.next();
                setting.setValue(Float.valueOf(0.0f));
            }
        }

        /// <summary>
        /// Expects whitespace-separated entries such as "deleteToken-10 splitToken-5", each a map
        /// key and a percentage joined by a hyphen. Earlier percentages are zeroed first, so a new
        /// settings string replaces the old one rather than adding to it.
        /// </summary>
        private void parseSettings(string settings)
        {
            clearManglerSettings();
            // The word null in any letter case disables mangling instead of being parsed.
            if (settings.Equals("null", System.StringComparison.OrdinalIgnoreCase))
            {
                disableMangler();
            }
            else
            {
                string[] splitSettings = String.instancehelper_split(settings, "\\s");

                foreach (string eachSetting in splitSettings)
                {
                    if (!eachSetting.Contains("-"))
                        ExceptionHandler.handleException(new Exception("The mangler [ " + eachSetting + "] is not properly formatted." +
                                "Please use the format: manglerName-percentToMangle"));
                    // For deleteToken-10 this yields the name deleteToken and the percent 10.0;
                    // only the first two pieces are read.
                    string[] manglerTokens = String.instancehelper_split(eachSetting, "-");
                    string name = manglerTokens[0];
                    float percent = Float.valueOf(manglerTokens[1]).floatValue();
                    validateMangler(name, percent);
                }
            }
        }

        public virtual void disableMangler()
        {
            nullProcess = true;
            clearManglerSettings();
        }

        /// <summary>
        /// Checks the range, that the name is a known key and that it was not already set above
        /// zero, reporting each problem through ExceptionHandler, then stores the percentage.
        /// Because the duplicate check reads the stored value, a name first given with 0 can be
        /// given again.
        /// </summary>
        public virtual void validateMangler(string mangler, float percent)
        {
            if (percent < 0)
            {
                ExceptionHandler.handleException(new Exception("Setting percentage needs to be between 0-100%: " + percent));
            }
            if (percent > 100)
            {
                ExceptionHandler.handleException(new Exception("Setting percentage needs to be between 0-100%: " + percent));
            }
            if (!map.containsKey(mangler))
            {
                ExceptionHandler.handleException(new Exception("Setting not listed in the available list of settings: "
                                + mangler));
            }

            if (((Float)map.get(mangler)).floatValue() > 0)
            {
                ExceptionHandler.handleException(new Exception("Setting has already been used: " + mangler));
            }

            map.put(mangler, Float.valueOf(percent));
        }

        public override List tokenize(List tokens)
        {
            // Each call starts a list of its own, so no call carries the tokens of an earlier one.
            // Empty-named tokens are dropped before any mangler runs.
            tokenVector = Collections.synchronizedList(new Vector());
            lock (tokenVector)
            {
                Iterator tokenIterator = tokens.iterator();
                while (tokenIterator.hasNext())
                {
                    Token token = (Token)tokenIterator.next();
                    if (token.name().Length > 0)
                    {
                        tokenVector.add(token);
                    }
                }
            }
	        // When mangling is disabled, the filtered tokens are returned
	        // unchanged.
	        if (nullProcess) {
		        return tokenVector;
	        }
            // Which manglers run, and in what order, follows the map's entry order; each mangler
            // sees the list as the earlier ones left it. Stopping once the list is empty means
            // tokensToSentences and the random index picks never see an empty list.
            Iterator manglerIterator = map.entrySet().iterator();
            while (manglerIterator.hasNext())
            {
                Map.Entry eachMangler = (Map.Entry)manglerIterator.next();
                if (!(((Float)eachMangler.getValue()).floatValue() > 0.0f))
                    continue;
                if (tokenVector.size() <= 0)
                    break;
                // Collects the altered tokens a mangler produces; because they are appended at the
                // end, changed tokens move to the tail of the list rather than keeping their
                // positions.
                Vector newTokenVector = new Vector();

                string key = (string)eachMangler.getKey();
		        switch(key)
		        {
		            case "summaryReduce": {
			            summaryReduce(newTokenVector);
                        // The summary words in newTokenVector replace the whole list, because the
                        // old tokens are cleared before the append below.
                        tokenVector.clear();
			            break;
		            }
		            case "splitToken": {
			            splitToken(newTokenVector);
			            break;
		            }
		            case "changeToPunc": {
			            changeToPunc(newTokenVector);
			            break;
		            }
		            case "changeToken": {
			            changeToken(newTokenVector);
			            break;
		            }
		            case "changeToChar": {
			            changeToChar(newTokenVector);
			            break;
		            }
		            case "deleteWhiteSpace": {
			            deleteWhiteSpace(newTokenVector);
			            break;
		            }
		            case "deleteChar": {
			            deleteChar(newTokenVector);
			            break;
		            }
		            case "deleteToken": {
			            deleteToken();
			            break;
		            }
		            case "deleteSection": {
			            deleteSection();
			            break;
		            }
		            case "deleteHead": {
			            deleteHead();
			            break;
		            }
		            case "deleteTail": {
			            deleteTail();
			            break;
		            }
		        }
		        if (newTokenVector.size() > 0) {
			        tokenVector.addAll(newTokenVector);
		        }
            }
	        return tokenVector;
        }

        /// <summary>
        /// Keeps about (100 - percent)% of the sentences: with 10 sentences counted and percent 30,
        /// count is (int)(10 * 0.7) = 7 sentences asked of SimpleSummariser. tokensToSentences must
        /// run first, because it fills tokensAsString, the text handed to the summariser.
        /// </summary>
        public virtual void summaryReduce(Vector newTokenVector)
        {
                Float pct = (Float)map.get("summaryReduce");

                int count = ((int)(tokensToSentences(tokenVector) * ((100.0f - pct.floatValue()) / 100.0f)));

                SimpleSummariser simpleSummariser = new SimpleSummariser();
                string summary = simpleSummariser.summarise(tokensAsString, count);

                string[] summaryWords = String.instancehelper_split(summary, "\\s");
                foreach (string word in summaryWords)
                {
                    if (word.Length > 0)
                    {
                        // Summary words get -1 for both offsets instead of byte positions.
                        newTokenVector.add(new Token(String.instancehelper_trim(word), -1, -1));
                    }
                }
        }

        /// <summary>
        /// count is fixed from the size before any removal: 25 percent of 10 tokens gives 2. Each
        /// picked token is taken out and returns at the tail. A name longer than two characters
        /// comes back as two pieces cut at a random index, both keeping the original byte span; a
        /// shorter token comes back whole.
        /// </summary>
        public virtual void splitToken(Vector newTokenVector)
        {
            Float pct = (Float)map.get("splitToken");

            int count = ((int)((pct.floatValue() / 100.0f) * this.tokenVector.size()));
            for (int i = 0; i < count; i++)
            {
                Token token = (Token)this.tokenVector.remove(this.random.nextInt(this.tokenVector.size()));
                if (token.name().Length > 2)
                {
                    int splitAt = this.random.nextInt(token.name().Length);
                    newTokenVector.add(new Token(token.name().Substring(0, splitAt), token.start_byte(), token.end_byte()));
                    newTokenVector.add(new Token(token.name().Substring(splitAt), token.start_byte(), token.end_byte()));
                }
                else
                {
                    newTokenVector.add(token);
                }
            }
        }

        /// <summary>
        /// Builds the 32 printable ASCII characters that are neither letters, digits nor space. For
        /// each of count randomly picked tokens, one random character is overwritten with one of
        /// them, and the result moves to the tail.
        /// </summary>
        public virtual void changeToPunc(Vector newTokenVector)
        {
            Float pct = (Float)map.get("changeToPunc");

            Vector punctuation = new Vector();
            changePuncHelper(punctuation, 33, 47);
            changePuncHelper(punctuation, 58, 64);
            changePuncHelper(punctuation, 91, 96);
            changePuncHelper(punctuation, 123, 126);

            int count = ((int)((pct.floatValue() / 100.0f) * this.tokenVector.size()));

            for (int i = 0; i < count; i++)
            {
                Token token = (Token)this.tokenVector.remove(this.random.nextInt(this.tokenVector.size()));

                StringBuilder stringBuilder = new StringBuilder(token.name());
                stringBuilder.setCharAt(this.random.nextInt(stringBuilder.length()), ((Character)punctuation.get(this.random.nextInt(punctuation.size()))).charValue());

                newTokenVector.add(new Token(stringBuilder.toString(), token.start_byte(), token.end_byte()));
            }
        }

        public virtual void changeToken(Vector newTokenVector)
        {
            Float pct = (Float)map.get("changeToken");
            	   
	        // Without a pool from enableMangler there is nothing to swap in, so the list is left
	        // untouched.
	        if (this.tokensList == null || this.tokensList.size() == 0) {
		        return;
	        }
		    // Replaces tokens in place, so positions are kept; the same position can be picked
		    // more than once.
		    int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
		    for (int i = 0; i < count; i++) {
			    this.tokenVector.set(this.random.nextInt(this.tokenVector.size()), (Token)this.tokensList.get(this.random.nextInt(this.tokensList.size())));
		    }
        }

        /// <summary>
        /// Codes 97 to 122 are the lowercase ASCII letters a to z. One random character of each
        /// picked token is replaced with one of them, and the token moves to the tail.
        /// </summary>
        public virtual void changeToChar(Vector newTokenVector)
        {
            Float pct = (Float)map.get("changeToChar");

            int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
            for (int i = 0; i < count; i++)
            {
                Token token = (Token)this.tokenVector.remove(this.random.nextInt(this.tokenVector.size()));
                StringBuilder stringBuilder = new StringBuilder(token.name());
                stringBuilder.setCharAt(this.random.nextInt(stringBuilder.length()), (char)(this.random.nextInt(26) + 97));

                newTokenVector.add(new Token(stringBuilder.toString(), token.start_byte(), token.end_byte()));
            }
        }

        /// <summary>
        /// Joins a random token with its right neighbour into one token that spans from the first
        /// token's start byte to the second token's end byte, shrinking the list by one each time:
        /// 50 percent of 10 tokens makes 5 joins and leaves 5 tokens.
        /// </summary>
        public virtual void deleteWhiteSpace(Vector newTokenVector)
        {
            Float pct = (Float)map.get("deleteWhiteSpace");
            
            int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
            for (int i = 0; i < count; i++)
            {
                // The bound size - 1 keeps index + 1 inside the list.
                int index = this.random.nextInt(tokenVector.size() - 1);
                string merged = ((Token)tokenVector.get(index)).name() + ((Token)this.tokenVector.get(index + 1)).name();
                this.tokenVector.set(index, new Token(merged, ((Token)tokenVector.get(index)).start_byte(), ((Token)this.tokenVector.get(index + 1)).end_byte()));
                this.tokenVector.remove(index + 1);
            }
        }

        /// <summary>
        /// Removes one random character from each picked token and moves the token to the tail; a
        /// one-character name becomes empty and is still kept.
        /// </summary>
        public virtual void deleteChar(Vector newTokenVector)
        {
            Float pct = (Float)map.get("deleteChar");

            int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
            for (int i = 0; i < count; i++)
            {
                Token token = (Token)this.tokenVector.remove(this.random.nextInt(this.tokenVector.size()));
                StringBuilder stringBuilder = new StringBuilder(token.name());
                if (stringBuilder.length() > 0)
                {
                    stringBuilder.deleteCharAt(this.random.nextInt(token.name().Length));
                    newTokenVector.add(new Token(stringBuilder.toString(), token.start_byte(), token.end_byte()));
                }
            }
        }

        /// <summary>
        /// Removes count randomly chosen tokens outright: 30 percent of 10 tokens removes 3.
        /// </summary>
        public virtual void deleteToken()
        {
            Float pct = (Float)map.get("deleteToken");
            if (pct.floatValue() > 0)
            {
                int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));

                for (int i = 0; i < count; i++)
                {
                    this.tokenVector.remove(this.random.nextInt(tokenVector.size()));
                }
            }
        }

        /// <summary>
        /// Removes one contiguous run of count tokens. With 10 tokens and percent 30, count is 3,
        /// remaining is 7, and the run starts at a random index from 0 to 6.
        /// </summary>
        public virtual void deleteSection()
        {
            Float pct = (Float)map.get("deleteSection");

            int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
            int remaining = tokenVector.size() - count;
            // At 100 percent, remaining is 0, which nextInt would reject, so the run starts at 0
            // and clears the whole list.
            int index = (remaining != 0) ? this.random.nextInt(remaining) : 0;
            tokenVector.subList(index, index + count).clear();
        }

        /// <summary>
        /// Drops the first count tokens; 20 percent of 10 tokens removes indexes 0 and 1.
        /// </summary>
        public virtual void deleteHead()
        {
            Float pct = (Float)map.get("deleteHead");
            int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
            tokenVector.subList(0, count).clear();
        }

        /// <summary>
        /// Drops the last count tokens; 20 percent of 10 tokens removes indexes 8 and 9.
        /// </summary>
        public virtual void deleteTail()
        {
            Float pct = (Float)map.get("deleteTail");
            int count = ((int)((pct.floatValue() / 100.0f) * tokenVector.size()));
            tokenVector.subList(tokenVector.size() - count, tokenVector.size()).clear();
        }

        /// <summary>
        /// Adds every character code from start to end inclusive; the range 33 to 47 adds 15
        /// characters.
        /// </summary>
        public virtual void changePuncHelper(Vector punc, int start, int end)
        {
            for (int i = start; i <= end; i = (char)(i + 1))
            {
                punc.add(Character.valueOf((char)i));
            }
        }

        /// <summary>
        /// Counts sentences for summaryReduce and, as a side effect, stores the space-joined text
        /// in tokensAsString. It needs at least one token because it reads index 0, and the first
        /// token's own ending is never counted. Each later token ending in '.', '!' or '?' counts
        /// as one sentence, so Hi, there., Bye! gives 2.
        /// </summary>
        private int tokensToSentences(List tokens)
        {
            // Text whose first token contains Message-ID: is treated as an email. While still in
            // the headers, a period is added and a sentence counted before each token followed by
            // one containing a colon. Header mode ends at an X-FileName: token that contains a
            // period.
            bool isEmail = ((Token)tokens.get(0)).name().Contains("Message-ID:");
            StringBuilder stringBuilder = new StringBuilder(((Token)tokens.get(0)).name());
            int sentences = 0;
            for (int i = 1; i < tokens.size(); i++)
            {
                // Later tokens are appended as objects, so the text holds their string form, while
                // the checks below read name().
                stringBuilder.append(" ").append(tokens.get(i));
                if (isEmail)
                {
                    if (i < tokens.size() - 2 && ((Token)tokens.get(i + 1)).name().Contains(":"))
                    {
                        stringBuilder.append(".");
                        sentences++;
                    }
                    if (((Token)tokens.get(i)).name().Contains("X-FileName:") && ((Token)tokens.get(i)).name().Contains("."))
                    {
                        isEmail = false;
                        stringBuilder.append(".");
                        sentences++;
                    }
                }
                int length = ((Token)tokens.get(i)).name().Length;
                if (length != 0 && (((Token)tokens.get(i)).name()[length - 1] == '.' || ((Token)tokens.get(i)).name()[length - 1] == '!' || ((Token)tokens.get(i)).name()[length - 1] == '?'))
                {
                    sentences++;
                }
            }
            tokensAsString = stringBuilder.toString();
            return sentences;
        }
        
        /// <summary>
        /// Starts with every percentage at zero and mangling disabled, so tokenize only filters
        /// until enableMangler is called.
        /// </summary>
        public FileManglerTokenizer()
        {
            map = new ManglerSettingsMap(this);

            tokenVector = Collections.synchronizedList(new Vector());
            random = new Random();
            clearManglerSettings();
            nullProcess = true;
            tokensAsString = null;
        }

        public FileManglerTokenizer(string manglers)
        {
            map = new ManglerSettingsMap(this);

            tokenVector = Collections.synchronizedList(new Vector());
            random = new Random();
            tokensAsString = null;
            // nullProcess is set to false before parsing, so a settings string of null can still
            // disable mangling.
            nullProcess = false;
            parseSettings(manglers);
        }

        /// <summary>
        /// Stores the replacement pool for changeToken, then enables mangling before parsing; a
        /// settings string of null therefore still ends disabled.
        /// </summary>
        public virtual void enableMangler(string manglers, List tokenList)
        {
            tokensList = tokenList;
            nullProcess = false;
            parseSettings(manglers);
        }

        public virtual void setRNG(Random random)
        {
            this.random = random;
        }
    }
}
