<Form>
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="operate" />
  <XWSelectorEdit Name="syBranch" />
  <XWSelectorEdit Name="xOtype" />
  <XWSelectorEdit Name="sWtype" />
  <Button Name="__button1" Text="Reloads the grid from the first page" />
  <XWGrid Name="grid" />
</Form>
