<Form>
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="operate" />
  <XWSelectorEdit Name="syBranch" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
</Form>
