<Form>
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="保存数据" />
</Form>
