<Form>
  <XWGrid Name="xwgrid">
    <CheckBoxColumn Name="__卍xwgrid卍checkBoxColumn1" />
    <NumberColumn Name="__卍xwgrid卍numberColumn1" />
    <TextColumn Name="__卍xwgrid卍textColumn1" />
    <TextColumn Name="__卍xwgrid卍textColumn2" />
  </XWGrid>
</Form>
