<Form>
  <HiddenField Name="ptypeid" />
  <HiddenField Name="usercode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="fusercode" DataField="fusercode" />
  <HiddenField Name="ffullname" DataField="ffullname" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <Button Name="btnQuery" Text="查询" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <Button Name="btnPre" Text="doSetInput" />
  <Button Name="btnNext" Text="批量设置" />
</Form>
