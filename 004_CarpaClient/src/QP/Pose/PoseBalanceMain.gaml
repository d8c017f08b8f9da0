<Form>
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextEdit Name="PosName" />
  <Button Name="__button1" Text="doSearch" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doInput" />
  <Button Name="__button3" Text="doPassVch" />
</Form>
