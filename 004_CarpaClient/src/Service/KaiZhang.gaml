<Form>
  <DateEdit Name="startdate" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnEnd" Text="doEndStart" />
  <XWGrid Name="Grid">
    <CheckBoxColumn Name="__卍Grid卍checkBoxColumn1" />
  </XWGrid>
  <Button Name="btnPrev" Text="OnPrevLayer" />
  <Button Name="btnNext" Text="OnNextLayer" />
</Form>
